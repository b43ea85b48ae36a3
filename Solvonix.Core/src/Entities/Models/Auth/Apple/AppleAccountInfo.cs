/*
 * Holds a user's names, email, id, two tokens and sign-in action as plain properties, with a
 * computed display name and a text summary.
 */
using Solvonix.Core.Entities.Enums.Auth;

namespace Solvonix.Core.Entities.Models.Auth.Apple
{
    public class AppleAccountInfo
    {
        public override string ToString()
        {
            return $"{FirstName} {LastName} ({Email}) ({UserId}) Token: {AppleAuthToken}";
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Read-only; joins the two names with a space, and a null name interpolates as empty, so a
        /// missing FirstName gives " Smith".
        /// </summary>
        public string DisplayName
        {
            get
            {
                return $"{FirstName} {LastName}";
            }
        }
        public string Email { get; set; }
        public string UserId { get; set; }
        public string AppleAuthToken { get; set; }
        public string Token { get; set; }
        public SocialSignInActionType ActionType { get; set; }
    }
}
