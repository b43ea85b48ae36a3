/*
 * Carries email, token and AuthTokenType for a third-party account step; StartOfLoginFlow is
 * nullable, so it may be left unset.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ThirdPartyConnectAccountParameter
    {
        public string Email { get; set; }
        public string Token { get; set; }
        public AuthTokenType AccountType { get; set; }
        public LoginSource? StartOfLoginFlow { get; set; }
        public bool ShouldRaiseResultEvent { get; set; }
    }
}
