/*
 * Cart item count, read from and written to the JSON key itemCount.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class CartSummary
    {
        [JsonProperty("itemCount")]
        public int Count  { get; set; }
    }
}
