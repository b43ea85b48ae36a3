/*
 * Result of the Apple sign-in user check. It holds the email and names, an optional
 * SignInWithAppleActionType, store and language ids, whether the Apple token was valid, and a
 * token.
 */
using Solvonix.DataObjects.DTO.Solvonix;

namespace Solvonix.DataObjects
{
    public class SignInWithAppleCheckUserResponse
    {
        public string? Email { get; set; }
        public  string? FamilyName { get; set; }
        public  string? GivenName { get; set; }
        public  SignInWithAppleActionType? ActionType { get; set; }
        public  int StoreId { get; set; }
        public  int LanguageId { get; set; }
        public bool IsAppleAuthTokenValid { get; set; }
        public  string Token { get; set; }
    }
}
