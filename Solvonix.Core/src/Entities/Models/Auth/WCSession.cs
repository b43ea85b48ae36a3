/*
 * Holds two session tokens and two cookies, with a token-pair comparison and a colon-joined text
 * form.
 */
using System;

namespace Solvonix.Core.Entities.Models.Auth
{
    public class WCSession
    {
        public string WCToken { get; set; }
        public string WCTrustedToken { get; set; }
        public string UserActivityCookie { get; set; }
        public string AuthenticationCookie { get; set; }
        /// <summary>
        /// Both tokens must match, ignoring case under the current culture, and a null token
        /// argument throws NullReferenceException.
        /// </summary>
        public bool IsSameSession(string token, string trustedToken) => token.Equals(WCToken, StringComparison.CurrentCultureIgnoreCase) && trustedToken.Equals(WCTrustedToken, StringComparison.CurrentCultureIgnoreCase);
        public override string ToString() => WCToken + ":" + WCTrustedToken;
    }
}
