/*
 * Repeat-delivery order id with a product image and the next ship date.
 */
using System;

namespace Solvonix.DataObjects
{
    public class RepeatDeliveryIcon
    {
        public string RepeatDeliveryOrderId { get; set; }
        public string ProductImageUrl { get; set; }
        public DateTime NextShipDate { get; set; }
    }
}
