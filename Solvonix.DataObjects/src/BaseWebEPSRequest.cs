/*
 * Abstract base for payment-service request bodies: the connection and signing values are kept out
 * of the JSON, and only the expiration is written.
 */
using Newtonsoft.Json;
using System;

namespace Solvonix.DataObjects
{
	public abstract class BaseWebEPSRequest
	{
		[JsonIgnore]
		public string LocalTimeOffset { get; set; }
		[JsonIgnore]
		public string CompanyNumber { get; set; }
		[JsonIgnore]
		public string ApiKey { get; set; }
		[JsonIgnore]
		public string TimeoutInSeconds { get; set; }
		[JsonIgnore]
		public string Signature { get; set; }
		[JsonIgnore]
		public string ReferenceId { get; set; }

        /// <summary>
        /// Written through FENVIVIA.RequestDateTimeConverter under the name RequestExpirationUTC, so
        /// the wire format depends on that converter.
        /// </summary>
        [JsonProperty("RequestExpirationUTC")]
        [JsonConverter(typeof(FENVIVIARequestDateTimeConverter))]
        public DateTime RequestExpirationUtc { get; set; }
		protected BaseWebEPSRequest(DateTime expiration)
		{
			// ToUniversalTime shifts a Local or Unspecified input to UTC once and keeps a Utc
			// input as it is.
			RequestExpirationUtc = expiration.ToUniversalTime();
		}
	}
}
