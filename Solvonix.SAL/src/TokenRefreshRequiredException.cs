using System;
using System.Collections.Generic;

namespace Solvonix.SAL
{
    /// <summary>
    /// An automatic token refresh was refused; the tokens must be got again.
    /// </summary>
    public class TokenRefreshRequiredException : Exception
    {
        public Dictionary<string, string> ExtraData { get; }

        public TokenRefreshRequiredException(Dictionary<string, string> extraData)
            : base("The session token must be refreshed.")
        {
            ExtraData = extraData;
        }
    }
}
