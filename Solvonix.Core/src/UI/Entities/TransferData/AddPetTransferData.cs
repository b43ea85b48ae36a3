using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// The pet to add or edit, whether it is for a prescription, and for the pet conditions page
    /// the list to edit (RxListType) and where the edited pet goes back to.
    /// </summary>
    public class AddPetTransferData
    {
        public Pet Pet { get; set; }

        public bool IsRxAddEditPet { get; set; }

        public string RxListType { get; set; }

        public Func<Pet, Task> PetSelectedFunc { get; set; }
    }
}
