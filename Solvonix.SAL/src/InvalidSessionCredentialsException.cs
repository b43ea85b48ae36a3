using System;
using System.Collections.Generic;

namespace Solvonix.SAL
{
    /// <summary>
    /// The stored session can't be used or renewed; the caller logs out. ExtraData describes where
    /// it happened.
    /// </summary>
    public class InvalidSessionCredentialsException : Exception
    {
        public Dictionary<string, string> ExtraData { get; }

        public InvalidSessionCredentialsException(Dictionary<string, string> extraData)
            : base("The session credentials are no longer valid.")
        {
            ExtraData = extraData;
        }
    }
}
