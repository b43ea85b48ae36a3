/*
 * Veterinarian record read from snake_case JSON; Name and PhoneNumber build new objects on every
 * read, so changing them does not change FirstName, LastName or Phone.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class Veterinarian
    {
        public string Id { get; set; }
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
        [JsonProperty("last_name")]
        public string LastName { get; set; }
        [JsonProperty("phone_number")]
        public string Phone { get; set; }
        [JsonProperty("fax_phone_number")]
        public string FaxNumber { get; set; }
        public Name Name => new Name { FirstName = this.FirstName, LastName = this.LastName };
        public PhoneNumber PhoneNumber => new PhoneNumber { Number = this.Phone };
    }
}
