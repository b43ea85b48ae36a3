/*
 * Data shapes for per-service session payloads: each token class carries credentials and
 * maintenance page and message fields, and three of the five add name-value cookies as
 * WCSAuthCookie lists. Four error classes hold a single error string each. WebViewObject wraps
 * JSON text under the jsonString key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class WCSFoodCoachToken
    {
        public string EncryptedBearerToken { get; set; }
        public string UserActivityCookie { get; set; }
        public string AuthenticationCookie { get; set; }
        public string UserId { get; set; }
        public string MaintenancePage { get; set; }
        public string MaintenanceMessage { get; set; }

        /// <summary>
        /// Extra cookies as name-value pairs, kept apart from the two named cookie properties.
        /// </summary>
        public List<WCSAuthCookie> Cookies { get; set; }
    }
    public class FoodCoachError {
        public string error { get; set; }
    }

    public class WCSAuthCookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class WCSGroomingToken
    {
        public string _wt { get; set; }
        public string _wtt { get; set; }
        public string UserId { get; set; }
        public string MaintenancePage { get; set; }
        public string MaintenanceMessage { get; set; }
        public string EncryptedBearerToken { get; set; }
        public List<WCSAuthCookie> Cookies { get; set; }
    }

    public class WCSMembershipToken
    {
        public string EncryptedBearerToken { get; set; }
        public string UserActivityCookie { get; set; }
        public string AuthenticationCookie { get; set; }
        public string UserId { get; set; }
        public string MaintenancePage { get; set; }
        public string MaintenanceMessage { get; set; }
        public List<WCSAuthCookie> Cookies { get; set; }
    }

    public class MembershipError
    {
        public string error { get; set; }
    }

    public class WCSTrainingToken
    {
        public string _wt { get; set; }
        public string _wtt { get; set; }
        public string UserId { get; set; }
        public string MaintenancePage { get; set; }
        public string MaintenanceMessage { get; set; }
    }

    public class TrainingError
    {
        public string error { get; set; }
    }

    /// <summary>
    /// Carries only a user token string and the maintenance fields, with no user id or cookies.
    /// </summary>
    public class WCSWagToken
    {
        public string WCS_USER_TOKEN { get; set; }
        public string MaintenancePage { get; set; }
        public string MaintenanceMessage { get; set; }
    }

    public class WagError
    {
        public string error { get; set; }
    }

    public class WebViewObject
    {
        /// <summary>
        /// Holds JSON text as a plain string; with no converter applied, Json.NET writes it quoted
        /// rather than as nested JSON.
        /// </summary>
        [JsonProperty("jsonString")]
        public string jsonString { get; set; }
    }
}
