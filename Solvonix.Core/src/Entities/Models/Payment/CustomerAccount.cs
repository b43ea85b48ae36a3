/*
 * Customer name and billing address, serialized under fixed JSON keys.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Payment
{
    public class CustomerAccount
    {
        [JsonProperty("FullName")]
        public string FullName { get; set; }

        [JsonProperty("BillingAddress")]
        public CustomerAddress BillingAddress { get; set; }
    }
}
