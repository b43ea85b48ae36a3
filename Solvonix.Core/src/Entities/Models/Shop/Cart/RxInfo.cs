using Solvonix.Core.Entities.Models.Shared;
using VeterinarianClinic = Solvonix.DataObjects.VeterinarianClinic;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    /// <summary>
    /// The prescription details of a cart item: the pet it is for and the vet clinic.
    /// </summary>
    public class RxInfo
    {
        public Pet Pet { get; set; }

        public VeterinarianClinic Clinic { get; set; }
    }
}
