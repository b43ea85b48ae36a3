using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Session tokens and cookies returned after Apple sign-in.
    /// </summary>
    public class SignInWithAppleSignInResponse
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string WCToken { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string UserID { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string WCTrustedToken { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string PersonalizationID { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty("wc_useractivity")]
        public string UserActivityCookie { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty("wc_authentication")]
        public string AuthenticationCookie { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty("expires_in")]
        public double ExpiresIn { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty("client_analytics_id")]
        public string ClientAnalyticsId { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty("fenviviaUrl")]
        public string FenviviaUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty("completeCareStatus")]
        public bool CompleteCareStatus { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty("socialSignInConfig")]
        public DTO.Solvonix.StoreConfData SocialSignInConfig { get; set; }
    }
}
