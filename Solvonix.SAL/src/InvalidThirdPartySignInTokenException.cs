using System;

namespace Solvonix.SAL
{
    /// <summary>
    /// The token of a third-party sign-in (Google, Apple) was not accepted.
    /// </summary>
    public class InvalidThirdPartySignInTokenException : Exception
    {
        public InvalidThirdPartySignInTokenException(string provider)
            : base($"Your {provider} sign-in could not be verified. Please sign in again.")
        {
        }
    }
}
