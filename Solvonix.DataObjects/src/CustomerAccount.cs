/*
 * Customer account record with an id, full name and nested billing address, serialized with
 * Json.NET.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class CustomerAccount
    {
        public string UniqueID { set; get; }

        [JsonProperty("FullName")]
        public string FullName { set; get; }

        [JsonProperty("BillingAddress")]
        public CustomerAddress BillingAddress { set; get; }
    }
}
