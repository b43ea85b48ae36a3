/*
 * Hosts the profile edit view model inside the shared container layout. It adds no menu and no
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
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class EditProfileFragment : BaseFragment<EditProfileViewModel>
    {
        protected override int FragmentId => Resource.Layout.xf_container;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
