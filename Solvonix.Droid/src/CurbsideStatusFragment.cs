using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// The curbside pickup status screen, shown over the current screen when MainViewModel hears
    /// of an active curbside order. PresentationService looks for this fragment to avoid showing
    /// it twice.
    /// </summary>
    [ModalPresentation(true)]
    public class CurbsideStatusFragment : BaseFragment<CurbsideStatusViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_curbside_status;
    }
}
