/*
 * Holds the token-endpoint fields, two cookie values and site settings for a user, and IsValid
 * decides whether the session can still be used. JsonProperty names map the snake_case token
 * fields and cookie keys. LastUpdated and AuthTokenType carry no attribute, so they serialize
 * under their own names. The two social sign-in fields are left out of JSON entirely.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Auth;
using Solvonix.Core.Entities.Extensions;
using System;

namespace Solvonix.Core.Entities.Models.Auth
{
    public class UserSession
    {
        [JsonProperty("captchaSiteKey")]
        public string CaptchaSiteKey { get; set; }
        [JsonProperty("enableCaptcha")]
        public bool EnableCaptcha { get; set; }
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
        /// <summary>
        /// Counted in seconds and added to LastUpdated by IsExpired.
        /// </summary>
        [JsonProperty("expires_in")]
        public double ExpiresIn { get; set; }
        [JsonProperty("username")]
        public string Username { get; set; }
        [JsonProperty("password")]
        public string Password { get; set; }
        public DateTime LastUpdated { get; set; }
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
        public AuthTokenType AuthTokenType { get; set; }
        [JsonIgnore]
        public bool IsSocialSignIn { get; set; }
        [JsonIgnore]
        public Auth0SocialSignInType SocialSignInType { get; set; }
        [JsonProperty("socialSignInConfig")]
        public SocialSignInConfiguration SocialSignInConfig { get; set; }
        /// <summary>
        /// Expired once LastUpdated plus ExpiresIn seconds is not after now, so LastUpdated
        /// 10:00:00 with ExpiresIn 3600 counts as expired from 11:00:00. The comparison uses
        /// UtcNow, so LastUpdated must hold UTC time.
        /// </summary>
        bool IsExpired() => LastUpdated.AddSeconds(ExpiresIn) <= DateTime.UtcNow;
        /// <summary>
        /// All three must hold: a non-blank access token, an unexpired session and two non-empty
        /// cookies.
        /// </summary>
        public bool IsValid() => !AccessToken.IsBlank() && !IsExpired() && HasCookieValues();
        bool HasCookieValues() => (!string.IsNullOrEmpty(UserActivityCookie) && !string.IsNullOrEmpty(AuthenticationCookie));
    }
}
