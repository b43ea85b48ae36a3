/*
 * Two coordinate arrays for map pins: the destination and the delivery person.
 */
namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class DeliveryMapData
    {
        public decimal[] Destination { get; set; }
        public decimal[] DeliveryPerson { get; set; }
    }
}
