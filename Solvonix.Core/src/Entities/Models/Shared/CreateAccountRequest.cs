/*
 * Body for an account-creation call, with most properties mapped to explicit JSON keys by
 * JsonProperty, including nested name and address objects.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class CreateAccountRequest
    {
        [JsonProperty("name")] public Name Name { get; set; }

        [JsonProperty("email")] public string Email { get; set; }

        [JsonProperty("address")] public Address Address { get; set; }

        [JsonProperty("loyaltyCardId")] public string LoyaltyCardId { get; set; }

        [JsonProperty("password")] public string Password { get; set; }

        [JsonProperty("optInForEmail")] public bool OptInForEmail { get; set; }

        [JsonProperty("addressValidationDate")]
        public string AddressValidationDate { get; set; }

        /// <summary>
        /// Marked JsonIgnore, so this value stays on the caller's object and is left out when the
        /// request is serialized.
        /// </summary>
        [JsonIgnore] public string CameFrom { get; set; }

        [JsonProperty("isSocialSignOnConnected")]
        public bool IsSocialSignOnConnected { get; set; }
    }
}
