using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Asks the presenter to open a web address outside the app's screens (custom tab or browser).
    /// </summary>
    public class OpenUrlPresentationHint : MvxPresentationHint
    {
        public OpenUrlPresentationHint(string url, bool isModal = false)
        {
            Url = url;
            IsModal = isModal;
        }

        public string Url { get; }

        public bool IsModal { get; }
    }
}
