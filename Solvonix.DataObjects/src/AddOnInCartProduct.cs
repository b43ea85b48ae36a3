/*
 * Holds one add-on product shown in a cart: price, image, brand, name, quantity, filled
 * customization options, and the repeat-delivery order and order item it belongs to. Equality
 * looks only at Id.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class AddOnInCartProduct : IEquatable<AddOnInCartProduct>
    {
        public string Id { get; set; }
        public string Sku { get; set; }
        public Price UserPrice { get; set; }
        public string ImageUrl { get; set; }
        public string BrandName { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
        public List<ProductOptionFilled> CustomizationOptions { get; set; }
        public string RepeatDeliveryOrderId { get; set; }
        public string OrderItemId { get; set; }

        public bool Equals(AddOnInCartProduct other)
        {
            // Two add-ons with the same Id are equal even when quantity, price or options differ,
            // and two null Ids also match.
            return other != null && Id == other.Id;
        }
    }
}
