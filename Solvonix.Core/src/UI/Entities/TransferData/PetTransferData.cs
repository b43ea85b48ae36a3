using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// PetTransferData.
    /// </summary>
    public class PetTransferData
    {
        /// <summary>
        /// Gets or sets the SelectedPet.
        /// </summary>
        public Pet Pet { get; set; }
    }
}
