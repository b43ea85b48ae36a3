using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Asks the presenter to start the camera for a pet photo.
    /// </summary>
    public class TakePetPhotoPresentationHint : MvxPresentationHint
    {
    }
}
