using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Auth
{
    /// <summary>
    /// The identity provider's token reply to the resource-owner password grant.
    /// </summary>
    public class Auth0Response
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("id_token")]
        public string IdToken { get; set; }
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
