/*
 * Common base for web payment requests: the constructor converts the supplied expiration to UTC,
 * and the aliased converter controls how that timestamp is written under "RequestExpirationUTC".
 */
using Newtonsoft.Json;
using System;
using RequestExpirationDateTimeConverter = Solvonix.DataObjects.FENVIVIARequestDateTimeConverter;

namespace Solvonix.Core.Entities.Models.Payment
{
    public abstract class BaseWebEPSRequest
    {
        [JsonConverter(typeof(RequestExpirationDateTimeConverter))]
        [JsonProperty("RequestExpirationUTC")]
        public DateTime RequestExpirationUtc { get; set; }

        protected BaseWebEPSRequest(DateTime expiration)
        {
            // A DateTime whose Kind is Unspecified is treated as local time here and shifted, so
            // callers should pass Utc or Local values.
            RequestExpirationUtc = expiration.ToUniversalTime();
        }
    }
}
