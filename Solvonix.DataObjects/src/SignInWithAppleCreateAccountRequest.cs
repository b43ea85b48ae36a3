/*
 * Request body for creating an account in the Apple sign-in flow. Flags are carried as strings,
 * not booleans. Four properties are renamed on the wire by their JsonProperty attributes, and the
 * rest keep their C# names. Email preferences are a list of small wrappers, and each wrapper
 * serializes as an object with one value field.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class SignInWithAppleCreateAccountRequest
    {
        public  string FirstName { get; set; }
        public  string LastName { get; set; }
        public  string LogonId { get; set; }
        public  string Phone1Type { get; set; }
        public  string Phone1 { get; set; }
        [JsonProperty(PropertyName = "xppro_palsId")]
        public  string XPPro_PalsID { get; set; }
        /// <summary>
        /// The JSON key spells PGR while the property name spells PG, and the key in the attribute
        /// is the one that is serialized.
        /// </summary>
        [JsonProperty(PropertyName = "x_isPGRRegistrationAPIFlow")]
        public  string X_IsPGRegistrationAPIFlow { get; set; }
        [JsonProperty(PropertyName = "x_isQuickRegister")]
        public  string X_IsQuickRegister { get; set; }
        [JsonProperty(PropertyName = "x_isSocialSignOnConnected")]
        public  string x_isSocialSignOnConnected { get; set; }
        public string ProfileType { get; set; }
        public  string DemographicField1 { get; set; }
        public  IList<SignInWithAppleCreateAccountRequestStringValue> ReceiveEmailPreference { get; set; }
    }

    /// <summary>
    /// Wraps one string so it serializes as {"value": ...}. Its only constructor takes that string.
    /// </summary>
    public class SignInWithAppleCreateAccountRequestStringValue
    {
        public SignInWithAppleCreateAccountRequestStringValue(string value)
        {
            this.value = value;
        }
        public string value { get; set; }
    }
}
