/*
 * Provides a default config for the Places autocomplete endpoint, with empty credentials and its
 * other settings null or false.
 */
namespace Solvonix.SAL
{
    public class GoogleApi
    {
        private const string Url = "https://maps.googleapis.com/maps/api/place/autocomplete/json";

        public static readonly IApiConfig Default = new ApiConfig("https://maps.googleapis.com/maps/api/place/autocomplete/json", null, null, null, AuthCredentials.Empty, false, null);
    }
}
