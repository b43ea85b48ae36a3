/*
 * Response data from a user check: profile fields such as email, names and picture URL, plus
 * language and store ids. ActionType is nullable, so it stays null when the value is absent.
 */
namespace Solvonix.DataObjects
{
    public class GoogleCheckUserResponse
    {
        public bool IsGoogleOneTap { get; set; }
        public string PictureUrl { get; set; }
        public string CurrentUrl { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string FamilyName { get; set; }
        public GoogleActionType? ActionType { get; set; }
        public string GivenName { get; set; }
        public int LanguageId { get; set; }
        public int StoreId { get; set; }
    }
}
