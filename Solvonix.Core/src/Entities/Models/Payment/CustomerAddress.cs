/*
 * Postal address whose six string fields map one-to-one onto identically named JSON keys; all are
 * free text, and the type applies no validation or formatting.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Payment
{
    public class CustomerAddress
    {
        [JsonProperty("AddressLine1")]
        public string AddressLine1 { get; set; }

        [JsonProperty("AddressLine2")]
        public string AddressLine2 { get; set; }

        [JsonProperty("City")]
        public string City { get; set; }

        [JsonProperty("StateProvince")]
        public string StateProvince { get; set; }

        [JsonProperty("PostalCode")]
        public string PostalCode { get; set; }

        [JsonProperty("Country")]
        public string Country { get; set; }
    }
}
