/*
 * Store configuration flags for Google and Apple sign-in, read from upper-case JSON keys and kept
 * as unparsed strings.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects.DTO.Solvonix
{
    public class StoreConfData
    {
        [JsonProperty("GOOGLE_SIGNIN_ENABLED")]
        public string GoogleEnabled { get; set; }
        [JsonProperty("APPLE_SIGNIN_ENABLED")]
        public string AppleEnabled { get; set; }
    }
}
