/*
 * Request payload carrying an auth token and the current URL; the one-tap and iOS flags are sent
 * as strings, not booleans.
 */
namespace Solvonix.DataObjects
{
    public class GoogleCheckUserRequest
    {
        public string GAuthToken { get; set; }
        public string currentURL { get; set; }
        public string IsGoogleOneTap { get; set; }
        public string IsFromiOS { get; set; }
    }
}
