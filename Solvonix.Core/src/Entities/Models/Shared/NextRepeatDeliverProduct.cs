/*
 * Three settable values linking an order id to a product image and the next ship date, with no
 * logic.
 */
using System;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class NextRepeatDeliverProduct
    {
        public string RepeatDeliveryOrderId { get; set; }

        public string ProductImageUrl { get; set; }

        public DateTime NextShipDate { get; set; }
    }
}
