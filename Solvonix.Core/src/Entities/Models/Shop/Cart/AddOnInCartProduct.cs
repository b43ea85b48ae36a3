/*
 * Describes an add-on product line in the cart: price, image, brand, customization options, the
 * repeat-delivery order and item it belongs to, and an action to apply.
 */
using System;
using System.Collections.Generic;
using Solvonix.Core.Entities.Enums.Shop;
using Solvonix.Core.Entities.Models.Shop.Product;
using ProductOptionFilled = Solvonix.DataObjects.ProductOptionFilled;

namespace Solvonix.Core.Entities.Models.Shop.Cart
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
        public RDActionType Action { get; set; }
        
        /// <summary>
        /// Equality is by Id alone, with an ordinal, case-sensitive match, so two entries that
        /// share an Id but differ in quantity or options count as equal.
        /// </summary>
        public bool Equals(AddOnInCartProduct other)
        {
            return Id == other.Id;
        }
    }   
}
