/*
 * Holds a phone number and a curbside extension, serialized under camel-case JSON keys.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class PhoneNumber
    {
        [JsonProperty ( "number" )]
        public string Number { get; set; }

        [JsonProperty ( "curbsideExtension" )]
        public string CurbsideExtension { get; set; }
    }
}
