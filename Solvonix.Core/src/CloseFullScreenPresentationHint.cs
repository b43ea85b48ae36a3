using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Asks the presenter to close the full-screen no-connection screen once the device is online.
    /// </summary>
    public class CloseFullScreenPresentationHint : MvxPresentationHint
    {
    }
}
