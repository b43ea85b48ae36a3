using System;
using Solvonix.Core.Entities.Models.Shop.Checkout;

namespace Solvonix.Core.Entities.Extensions
{
    /// <summary>
    /// How a shipment is delivered: same day, store pickup (BOPUS) or shipped. A null shipment
    /// gives false.
    /// </summary>
    public static class ShipmentExtensions
    {
        public static bool IsSameDayPredicate(this Shipment s) => s?.IsSameDayDelivery ?? false;
        public static bool IsBopusPredicate(this Shipment s) => s?.ShippingMethod?.Id?.Equals("PickUpInStore", StringComparison.OrdinalIgnoreCase) == true;
        public static bool HasShippablesPredicate(this Shipment s) => s?.IsShippable ?? false;
    }
}
