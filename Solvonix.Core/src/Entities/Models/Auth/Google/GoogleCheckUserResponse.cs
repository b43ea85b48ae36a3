/*
 * Profile and context returned after checking a user: names, email, picture and current URLs,
 * store and language ids, a one-tap flag and an optional action type.
 */
using Solvonix.Core.Entities.Enums.Auth;
using System;

namespace Solvonix.Core.Entities.Models.Auth.Google
{
	public class GoogleCheckUserResponse
	{
        public bool IsGoogleOneTap { get; set; }
        public String PictureUrl { get; set; }
		public String CurrentUrl { get; set; }
		public String Email { get; set; }
        public String Name { get; set; }
        public String FamilyName { get; set; }
        public SocialSignInActionType? ActionType { get; set; }
        public String GivenName { get; set; }
        public int LanguageId { get; set; }
        public int StoreId { get; set; }
    }
}
