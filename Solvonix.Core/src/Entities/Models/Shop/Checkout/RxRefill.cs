/*
 * Refill data for one SKU: pet id, vet clinic id and whether approved prescriptions exist.
 */
namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class RxRefill
    {
        public bool HasApprovedPrescriptions { get; set; }
        public string PetMasterId { get; set; }
        public string Sku { get; set; }
        public string VetClinicId { get; set; }
    }
}
