/*
 * Shows the coming-soon view model with the ComeSoonView layout, as an authenticated push over the
 * main view model with no back stack entry, and also as a modal.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), addToBackstack: false, requiresAuthentication: true)]
    [ModalPresentation(true)]
    public class ComingSoonFragment : BaseFragment<ComingSoonViewModel>
    {
        protected override int FragmentId => Resource.Layout.ComeSoonView;
    }
}
