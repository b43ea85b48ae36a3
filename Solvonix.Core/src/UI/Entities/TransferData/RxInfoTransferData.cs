using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Vet;
using VetInfo = Solvonix.DataObjects.VetInfo;
using Veterinarian = Solvonix.DataObjects.Veterinarian;
using VeterinarianClinic = Solvonix.DataObjects.VeterinarianClinic;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// RxInfoTransferData.
    /// </summary>
    public class RxInfoTransferData
    {
        /// <summary>
        /// InCartProduct.
        /// </summary>
        public InCartProduct InCartProduct { get; set; }

        /// <summary>
        /// Pet.
        /// </summary>
        public Pet Pet { get; set; }

        /// <summary>
        /// Vet.
        /// </summary>
        public VetInfo Vet { get; set; }

        /// <summary>
        /// Clinic.
        /// </summary>
        public VeterinarianClinic Clinic { get; set; }

        /// <summary>
        /// Veterinarian.
        /// </summary>
        public Veterinarian Veterinarian { get; set; }

        /// <summary>
        /// Gets or sets the current cart.
        /// </summary>
        public Cart Cart { get; set; }

        /// <summary>
        /// Gets or sets the approval method.
        /// </summary>
        public string ApprovalMethod { get; set; }
    }
}
