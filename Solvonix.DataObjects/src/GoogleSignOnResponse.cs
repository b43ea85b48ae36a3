/*
 * Sign-on response data. Tokens and ids use their default names, and the other fields are mapped
 * from JSON keys such as wc_useractivity, expires_in and socialSignInConfig.
 */
using Newtonsoft.Json;
using Solvonix.DataObjects.DTO.Solvonix;

namespace Solvonix.DataObjects
{
    public class GoogleSignOnResponse
    {
        public string WCToken { get; set; }
        public string UserID { get; set; }
        public string WCTrustedToken { get; set; }
        public string PersonalizationID { get; set; }

        [JsonProperty("wc_useractivity")]
        public string UserActivityCookie { get; set; }
        [JsonProperty("wc_authentication")]
        public string AuthenticationCookie { get; set; }
        [JsonProperty("expires_in")]
        public double ExpiresIn { get; set; }
        [JsonProperty("client_analytics_id")]
        public string ClientAnalyticsId { get; set; }
        [JsonProperty("fenviviaUrl")]
        public string FenviviaUrl { get; set; }
        [JsonProperty("completeCareStatus")]
        public bool CompleteCareStatus { get; set; }
        [JsonProperty("socialSignInConfig")]
        public StoreConfData SocialSignInConfig { get; set; }
    }
}
