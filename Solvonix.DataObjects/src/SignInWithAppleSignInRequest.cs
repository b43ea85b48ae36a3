/*
 * Request body for signing in with Apple: the auth token, logon id, token and a cart-merge flag,
 * all as strings.
 */
namespace Solvonix.DataObjects
{
    public class SignInWithAppleSignInRequest
    {
        public string appleAuthToken { get; set; }
        public  string logonId { get; set; }
        public  string token { get; set; }
        public  string MergeCart { get; set; }
    }
}
