/*
 * A modal screen showing the fragment_services_wag_notseeingpunches layout for
 * NotSeeingPunchesViewModel; it adds nothing beyond choosing the layout.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class NotSeeingPunchesFragment : BaseFragment<NotSeeingPunchesViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_services_wag_notseeingpunches;
    }
}
