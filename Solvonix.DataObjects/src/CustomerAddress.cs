/*
 * Postal address record for Json.NET; each JsonProperty repeats its property name, so the JSON
 * keys stay fixed even if a property is renamed.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class CustomerAddress
    {
        [JsonProperty("UniqueID")]
        public string UniqueID { get; set; }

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
