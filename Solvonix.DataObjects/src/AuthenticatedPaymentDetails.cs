/*
 * Pairs an authenticated payment type with an opaque string blob for Json.NET.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Solvonix.DataObjects
{
    public class AuthenticatedPaymentDetails
    {
        /// <summary>
        /// The enum is written and read as its member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("AuthenticatedPaymentType")]
        public AuthenticatedPaymentType AuthenticatedPaymentType { get; set; }

        [JsonProperty("AuthenticatedPaymentBlob")]
        public string AuthenticatedPaymentBlob { get; set; }
    }
}
