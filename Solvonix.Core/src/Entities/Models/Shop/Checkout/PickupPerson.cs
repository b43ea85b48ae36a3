/*
 * Who will collect a pickup-in-store order and, for curbside orders, the car's model, brand,
 * color, style and plate. Cart keeps one of these as BopusPickupPerson outside JSON, and the same
 * fields appear by name in CheckoutRequest and CheckoutPayload.
 */
namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class PickupPerson
    {
        public string OrderId { get; set; }
        public string BopusPickupPerson { get; set; }
        public string BopusPickupPersonFirstName { get; set; }
        public string BopusPickupPersonLastName { get; set; }
        public string BopusPickupPersonEmail { get; set; }
        public string BopusPickupPersonPhone { get; set; }
        public bool CurbsideBopusOrder  { get; set; }
        public string CurbsideBopusCarModel { get; set; }
        public string CurbsideBopusCarBrand { get; set; }
        public string CurbsideBopusCarColor { get; set; }
        public string CurbsideBopusCarStyle { get; set; }
        public string CurbsideBopusCarLicensePlateNumber { get; set; }
    }
}
