/*
 * Repeat-delivery section of the cart: toggle and description texts, a selected flag, total
 * savings, and the per-item entries in OrderItems.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class CartRepeatDeliveryInfo
    {
        public string ToggleText { get; set; }
        public string DefaultToggleText { get; set; }
        public bool IsSelected { get; set; }
        public decimal TotalSavings { get; set; }
        public List<CartRepeatDeliveryItem> OrderItems { get; set; }
        public string DescriptionLine1Text { get; set; }
        public string DescriptionLine2Text { get; set; }
    }
}
