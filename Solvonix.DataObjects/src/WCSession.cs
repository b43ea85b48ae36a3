/*
 * Holds a pair of session tokens and two cookies, compares token pairs and prints them as
 * token:trusted.
 */
using System;

namespace Solvonix.DataObjects
{
    public class WCSession
    {
        public string WCToken { get; set; }
        public string WCTrustedToken { get; set; }
        public string UserActivityCookie { get; set; }
        public string AuthenticationCookie { get; set; }

        /// <summary>
        /// Both must match, ignoring case under the current culture; a null token or trustedToken
        /// argument throws.
        /// </summary>
        public bool IsSameSession(string token, string trustedToken)
        {
            return token.Equals(this.WCToken, StringComparison.CurrentCultureIgnoreCase) &&
                   trustedToken.Equals(this.WCTrustedToken, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            // Null parts print as empty, e.g. only WCToken "abc" gives "abc:".
            return this.WCToken + ":" + this.WCTrustedToken;
        }
    }
}
