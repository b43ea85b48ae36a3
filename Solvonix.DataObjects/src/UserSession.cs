using Newtonsoft.Json;
using Solvonix.DataObjects.DTO.Solvonix;
using System;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Mixes OAuth-style tokens with web cookies; both must be present for IsValid.
    /// </summary>
    public class UserSession
    {
        // Tokens
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("grant_type")]
        public string GrantType { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public double ExpiresIn { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        /// <summary>
        /// Serialized with the rest of the session, so the password travels with the stored session
        /// JSON.
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }

        //Cookies
        [JsonProperty("wc_useractivity")]
        public string UserActivityCookie { get; set; }

        [JsonProperty("wc_authentication")]
        public string AuthenticationCookie { get; set; }

        [JsonProperty("client_analytics_id")]
        public string ClientAnalyticsId { get; set; }

        [JsonProperty("fenviviaUrl")]
        public string FenviviaUrl { get; set; }

        [JsonProperty("completeCareStatus")]
        public bool CompleteCareStatus { get; set; }

        [JsonProperty("socialSignInConfig")]
        public StoreConfData SocialSignInConfig { get; set; }

        /// <summary>
        /// Returns true if saved session values are expired.
        /// </summary>
        /// <returns></returns>
        public bool IsExpired()
        {
            // Expiry counts from LastUpdated, so that value must be refreshed whenever new tokens
            // arrive.
            var dateToCheck = LastUpdated;
            // A LastUpdated of Unspecified kind is treated as local time when converted.
            dateToCheck = dateToCheck.ToUniversalTime();
            // For example, updated at 10:00:00 UTC with ExpiresIn 3600, the session expires at
            // exactly 11:00:00.
            return dateToCheck.AddSeconds(ExpiresIn) <= System.DateTime.UtcNow;
        }

        /// <summary>
        /// Returns true if cookie values are not empty/null.
        /// </summary>
        /// <returns></returns>
        public bool HasCookieValues()
        {
            return !string.IsNullOrEmpty(UserActivityCookie) && !string.IsNullOrEmpty(AuthenticationCookie);
        }

        /// <summary>
        /// Returns true if session is not expired and has cookie values.
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            return !IsExpired() && HasCookieValues();
        }

        /// <summary>
        /// Session data is stored as a JSON string. Our last updated tracks how
        /// long our session is active for.
        /// </summary>
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Defines if its an associate, guest or user token
        /// </summary>
        public AuthTokenType AuthTokenType { get; set; }

        [JsonProperty("enableXamarinForms")]
        public bool EnableXamarinForms { get; set; }
    }
}
