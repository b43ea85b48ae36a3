/*
 * Shows the location suggestions layout as a modal fragment, and turns a back press into the view
 * model's close command.
 */
using Android.Util;

using MvvmCross.Base;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

using Solvonix.Core;


namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class LocationSuggestionsFragment : BaseFragment<LocationSuggestionsViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_locationsuggestions;

        public override bool OnBackPressed()
        {
            ViewModel.CloseCommand.Execute();
            // Returning true tells the caller the back press was handled here.
            return true;
        }
    }
}
