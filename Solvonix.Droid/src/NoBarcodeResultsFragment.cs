/*
 * Pushes the no-barcode-results layout over the main screen with a toolbar transition, and adds no
 * behavior of its own.
 */
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), BackStackInclusive = false, Animated = true, WithToolbarTransition = true)]
    public class NoBarcodeResultsFragment :  BaseFragment<NoBarcodeResultsViewModel>
    {
        protected override int FragmentId => Resource.Layout.no_barcode_results_view;
    }
}
