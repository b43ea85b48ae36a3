/*
 * A modal screen showing the fragment_services_wag_legal layout for WagServicesLegalViewModel; it
 * adds only the layout choice.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class WagServicesLegalFragment : BaseFragment<WagServicesLegalViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_services_wag_legal;
    }
}
