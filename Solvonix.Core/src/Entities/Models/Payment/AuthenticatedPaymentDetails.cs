/*
 * Data carrier for an authenticated payment: its type goes into JSON as the enum member's name
 * rather than its number, alongside an opaque string blob.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Solvonix.Core.Entities.Enums.Payment;

namespace Solvonix.Core.Entities.Models.Payment
{
    public class AuthenticatedPaymentDetails
    {
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("AuthenticatedPaymentType")]
        public AuthenticatedPaymentType AuthenticatedPaymentType { get; set; }

        [JsonProperty("AuthenticatedPaymentBlob")]
        public string AuthenticatedPaymentBlob { get; set; }
    }
}
