/*
 * Carries the name fields, email, token and token type from a third-party login for creating an
 * account, plus an optional flow start and a result-event flag.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class ThirdPartyCreateAccountParameter
	{
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string Token { get; set; }
        public AuthTokenType AccountType { get; set; }
        public LoginSource? StartOfLoginFlow{ get; set; }
        public bool ShouldRaiseResultEvent { get; set; }
    }
}
