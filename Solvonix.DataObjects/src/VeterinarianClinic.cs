/*
 * Clinic record read from snake_case JSON with flat address fields, exposed as Address and
 * PhoneNumber objects built on demand.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class VeterinarianClinic
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// The JSON address key holds only the street line, which FullAddress uses as Street1.
        /// </summary>
        [JsonProperty("address")]
        public string StreetAddress { get; set; }
        [JsonProperty("phone_number")]
        public string Phone { get; set; }
        [JsonProperty("fax_phone_number")]
        public string FaxPhoneNumber { get; set; }
        public string City { get; set; }
        [JsonProperty("zip_code")]
        public string ZipCode { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        [JsonProperty("human_country")]
        public string HumanCountry { get; set; }
        [JsonProperty("info")]
        public string Info { get; set; }
        [JsonProperty("distance")]
        public double Distance { get; set; }
        [JsonProperty("count_expert_golden_record")]
        public int CountExpertGoldenRecord { get; set; }

        [JsonProperty("written_rx_only")]
        public bool WrittenRxOnly { get; set; }

        [JsonProperty("preferred_contact_method")]
        public string PreferredContactMethod { get; set; }

        [JsonProperty("vetsource_id")]
        public string VetsourceId { get; set; }

        /// <summary>
        /// A new Address on every read, combining the flat fields and the phone; edits to it are
        /// not written back, and Json.NET also writes this read-only property when serializing.
        /// </summary>
        public Address FullAddress => new Address {
            Street1 = StreetAddress,
            City = City,
            State = State,
            Zip = ZipCode,
            Country = Country,
            PhoneNumber = new PhoneNumber { Number = Phone }
        };
        public PhoneNumber PhoneNumber => new PhoneNumber {Number = Phone};
    }
}
