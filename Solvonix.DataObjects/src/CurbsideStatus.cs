/*
 * Two shapes for curbside pickup. CurbsideStatus reports an order's pickup step, store, car
 * details, instructions and a refresh interval. CurbsideUpdate sends car details back with a
 * curbside flag.
 */
namespace Solvonix.DataObjects
{
    public class CurbsideStatus
    {
        public string OrderStatus { get; set; }
        public string PickupStep { get; set; }
        public Store Store { get; set; }
        public string CarBrand { get; set; }
        public string CarStyle { get; set; }
        public string CarColor { get; set; }
        public string CarLicensePlateNumber { get; set; }
        public string Instructions { get; set; }
        public string OrderStatusDetailText { get; set; }
        public string OrderStatusInstructions { get; set; }
        /// <summary>
        /// A long number, while the other identifiers here are text.
        /// </summary>
        public long OrderNumber { get; set; }
        public CurbsideOrderStatus CurbsideOrderStatus { get; set; }
        public bool EnableFullCurbsideFlow { get; set; }
        /// <summary>
        /// An integer whose unit is not stated in this code.
        /// </summary>
        public int UpdateInterval { get; set; }
    }

    public class CurbsideUpdate
    {
        public bool CurbsideBopusOrder { get; set; }
        public string CarBrand { get; set; }
        /// <summary>
        /// Only the update carries a car model; CurbsideStatus has none.
        /// </summary>
        public string CarModel { get; set; }
        public string CarColor { get; set; }
        public string CarStyle { get; set; }
        public string CarLicensePlateNumber { get; set; }
    }
}
