using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Asks the presenter to open the photo picker for a pet photo.
    /// </summary>
    public class ShowPetPhotoPickerPresentationHint : MvxPresentationHint
    {
    }
}
