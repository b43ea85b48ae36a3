/*
 * Request data for an order: site and order ids, a name and phone, and the vehicle's brand, color
 * and license plate.
 */
namespace Solvonix.Core
{
    public class QuaviliaOrderRquest
    {
        public int SiteId { get; set; }
        public string OrderId { get; set; }
        public string Name { get; set; }
        public string VehicleBrand { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleLicensePlate { get; set; }
        public string Phone { get; set; }
    }
}
