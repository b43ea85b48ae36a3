using Solvonix.Core.Entities.Enums.Auth;

namespace Solvonix.Core.Entities.Models.Auth.Google
{
    /// <summary>
    /// A signed-in Google account: its profile names, email and ID token, and the action the shop
    /// asks for once it has checked the token.
    /// </summary>
    public class GoogleAccountInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string IdToken { get; set; }
        public SocialSignInActionType ActionType { get; set; }
    }
}
