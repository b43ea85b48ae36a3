using System;
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.Models.WholeHealth;
using Solvonix.Core.Entities.Models.Shared;
using System.Threading.Tasks;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// WholeHealthPetTransferData.
    /// </summary>
    public class WholeHealthPetTransferData
    {
        /// <summary>
        /// Gets the Source.
        /// </summary>
        public PetSelectorSource Source { get; set; }

        /// <summary>
        /// Gets the WholeHealthPet.
        /// </summary>
        /// <value>
        /// The whole health pet.
        /// </value>
        public Func
        <
        WholeHealthPetSelectorDisplayModel,
        Task
        > WholeHealthPetSelectedFunc
        { get; set; }
    }
}
