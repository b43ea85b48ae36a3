/*
 * JSON shapes for a session token response. The short keys "_wt" and "_wtt" map to the properties
 * Wt and Wtt, alongside the user id, maintenance text, an encrypted bearer token and a list of
 * name/value cookies.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Shop;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class WcsAuthCookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class WcsToken
    {
        [JsonProperty("_wt")] public string Wt { get; set; }
        [JsonProperty("_wtt")] public string Wtt { get; set; }
        [JsonProperty("userId")] public string UserId { get; set; }
        [JsonProperty("maintenancePage")] public string MaintenancePage { get; set; }
        [JsonProperty("maintenanceMessage")] public string MaintenanceMessage { get; set; }
        [JsonProperty("encryptedBearerToken")] public string EncryptedBearerToken { get; set; }
        /// <summary>
        /// This property has no JsonProperty attribute, so Newtonsoft uses the property name as its
        /// key.
        /// </summary>
        public List<WcsAuthCookie> Cookies { get; set; }
    }
}
