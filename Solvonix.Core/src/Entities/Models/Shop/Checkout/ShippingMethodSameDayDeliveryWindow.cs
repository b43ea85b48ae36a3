/*
 * Heading text plus the list of same-day delivery windows to choose from.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class ShippingMethodSameDayDeliveryWindow
    {
        public string Text { get; set; }
        public List<DeliveryWindow> DeliveryWindows { get; set; }
    }
}
