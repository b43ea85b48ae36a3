/*
 * Holds one gift card applied to an order; Newtonsoft.Json skips OrderId both when writing and
 * when reading it.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shop.Payment
{
    public class GiftCard
    {
        public string Id { get; set; }
        [JsonIgnore]
        public string OrderId { get; set; }
        public string Account { get; set; }
        public string MaskedCardNumber { get; set; }
        public string Pin { get; set; }
        public decimal Amount { get; set; }
    }
}
