/*
 * Account-creation request body whose string properties default to null. Several are renamed on
 * serialization through JsonProperty. GoogleCreateAccountRequestStringValue wraps a single string
 * so that each email preference serializes as an object with a value field.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class GoogleCreateAccountRequest
    {
        public string FirstName { get; set; } = null;
        public string LastName { get; set; } = null;
        public string LogonId { get; set; } = null;
        public string Phone1Type { get; set; } = null;
        public string Phone1 { get; set; } = null;
        [JsonProperty(PropertyName = "xppro_palsId")]
        public string XPPro_PalsID { get; set; } = null;
        [JsonProperty(PropertyName = "x_isPGRRegistrationAPIFlow")]
        public string X_IsPGRegistrationAPIFlow { get; set; } = null;
        [JsonProperty(PropertyName = "x_isQuickRegister")]
        public string X_IsQuickRegister { get; set; } = null;
        [JsonProperty(PropertyName = "x_isSocialSignOnConnected")]
        public string x_isSocialSignOnConnected { get; set; } = null;

        public string ProfileType { get; set; } = null;
        public string DemographicField1 { get; set; } = null; // this is the birthdate. field is legacy

        /// <summary>
        /// Has no initializer, so it is null until set; each entry serializes as {"value": ...}.
        /// </summary>
        public IList<GoogleCreateAccountRequestStringValue> ReceiveEmailPreference { get; set; }
    }   

    public class GoogleCreateAccountRequestStringValue
    {
        /// <summary>
        /// The lower-case name is also the JSON key, since no attribute renames it.
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// With no parameterless constructor, Json.NET uses this one when deserializing, matching
        /// the parameter name to the value key.
        /// </summary>
        public GoogleCreateAccountRequestStringValue(string value)
        {
            this.value = value;
        }
    }
}
