/*
 * Request body for checking an Apple sign-in user: the Apple auth token, name, email, and a
 * token-required flag sent as text.
 */
namespace Solvonix.DataObjects
{
    public class SignInWithAppleCheckUserRequest
    {
        public string token { get; set; } = "YOUR_SIGN_IN_TOKEN";
        public string appleAuthToken { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string isTokenRequired { get; set; }
    }
}
