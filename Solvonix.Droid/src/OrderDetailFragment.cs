/*
 * Hosts the order detail view model inside the shared container layout. It adds no menu and no
 * lifecycle behaviour beyond the base fragment and its presenter attributes.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class OrderDetailFragment : BaseFragment<OrderDetailViewModel>
    {
        protected override int FragmentId => Resource.Layout.xf_container;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
