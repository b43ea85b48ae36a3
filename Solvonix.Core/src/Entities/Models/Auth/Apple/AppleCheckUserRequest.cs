namespace Solvonix.Core.Entities.Models.Auth.Apple
{
    /// <summary>
    /// Body of the Apple sign-in user check. IsTokenRequired is a string, not a bool.
    /// </summary>
    public class AppleCheckUserRequest
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string AppleAuthToken { get; set; }
        public string Token { get; set; }
        public string IsTokenRequired { get; set; }
    }
}
