/*
 * One group of cart products that share a shipping method; its computed flags and date are derived
 * values and are kept out of JSON.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Shop.Cart;

namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class Shipment
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public ShippingMethod ShippingMethod { get; set; }
        public List<InCartProduct> Products { get; set; }
        public string DeliveryImageUrl { get; set; }
        public DeliveryMapData DeliveryMapPins { get; set; }
        [JsonIgnore] public bool IsSameDayDelivery => ShippingMethod?.Id == "SAMEDAY_DELIVERY";
        /// <summary>
        /// A null ShippingMethod counts as shippable, since null differs from each literal, and ids
        /// are matched case-sensitively.
        /// </summary>
        [JsonIgnore] public bool IsShippable => ShippingMethod?.Id != "PickupInStore" && ShippingMethod?.Id != "SAMEDAY_DELIVERY" && ShippingMethod?.Id != "DONATION";
        /// <summary>
        /// Taken from the first product only; null when Products is null or empty.
        /// </summary>
        [JsonIgnore] public System.DateTime? DeliveryDate => Products?.FirstOrDefault()?.DeliveryDate;
    }
}
