/*
 * Result of checking a user: names and email, store and language ids, whether the auth token was
 * valid, a token and an action.
 */
using Solvonix.Core.Entities.Enums.Auth;
using System;

namespace Solvonix.Core.Entities.Models.Auth.Apple
{
    public class AppleCheckUserResponse
    {
        public string Email { get; set; }
        public string FamilyName { get; set; }
        public string GivenName { get; set; }
        /// <summary>
        /// Nullable, so a response can carry no action type at all.
        /// </summary>
        public SocialSignInActionType? ActionType { get; set; }
        public int StoreId { get; set; }
        public int LanguageId { get; set; }
        public bool IsAppleAuthTokenValid { get; set; }
        public String Token { get; set; }
    }
}
