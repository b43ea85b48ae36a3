/*
 * Shows the third-party account connection screen with the logo, placed by the MvvmCross fragment
 * presenter into the main activity's content frame. After the base class inflates the layout,
 * OnCreateView fills the link text view with the terms-and-conditions string through
 * SetNoUnderlineURLText.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Droid
{
    [MvxFragmentPresentationAttribute(
        typeof(MainViewModel), 
        Resource.Id.content_frame, 
        false, 
        popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    
    public class ConnectAccountGoogleFragment : BaseFragment<ThirdPartyConnectAccountViewModel>
    {
        protected override int FragmentId => Resource.Layout.ConnectAccountGoogleFragment;
        protected override bool ShouldShowLogo => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {       

            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The lookup runs on the view the base class returned, so the layout must contain a
            // FontTextView with id urlText or the next line hits a null reference.
            var link = view.FindViewById<FontTextView>(Resource.Id.urlText);
            link.SetNoUnderlineURLText(global::Solvonix.Droid.Resource.String.terms_and_conditions);

            return view;
        }
    }
}
