using System;
using System.Threading.Tasks;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// Whether the picture is for a pet being edited, and where the chosen image's bytes go.
    /// </summary>
    public class AddPetProfilePictureDataTransfer
    {
        public bool IsEditPet { get; set; }

        public Func<byte[], Task> ImageSelectedFunc { get; set; }
    }
}
