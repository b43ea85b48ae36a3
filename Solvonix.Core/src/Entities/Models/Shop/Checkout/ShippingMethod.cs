/*
 * One shipping or delivery option for a shipment. Its Id is compared elsewhere against literals
 * such as PickupInStore and SAMEDAY_DELIVERY. It also carries selection and default flags, price,
 * per-item details, ship date, tracking, and delivery windows.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class ShippingMethod
    {
        public string Id { get; set; }
        public bool Selected { get; set; }
        public string Text { get; set; }
        public decimal Price { get; set; }
        public bool IsDefault { get; set; }
        public List<ProductShippingDetail> ProductShippingDetails { get; set; }
        public string EstimatedShipDate { get; set; }
        public string TrackingNumber { get; set; }
        public string TrackingUrl { get; set; }
        public string ExpectedDeliveryWindow { get; set; }
        public string ExpectedDeliveryTimeWindow { get; set; }
        public ShippingMethodSameDayDeliveryWindow SameDayDeliveryWindow { get; set; }
    }
}
