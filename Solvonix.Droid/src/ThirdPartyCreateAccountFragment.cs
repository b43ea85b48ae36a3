/*
 * Shows the third-party create-account screen in the welcome container with the logo shown. The
 * presentation attribute adds nothing to the back stack, pops the stack back to its root, and does
 * not start a new activity. After the base inflates the layout, the terms text view is filled from
 * a string resource through SetNoUnderlineURLText.
 */
using System;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Color;
using Solvonix.Core;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using MvvmCross.WeakSubscription;

namespace Solvonix.Droid
{
    [MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentationAttribute(resId: Resource.Id.navigation_welcome, canStartNewActivity: false, addToBackStack: false, activityHostViewModelType: typeof(MainViewModel), PopBackStackAttribute =  MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.ToRoot)]
    public class ThirdPartyCreateAccountFragment : BaseFragment<ThirdPartyCreateAccountViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_third_party_create_account;
        protected override bool ShouldShowLogo => true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The layout must contain a FontTextView with this id, otherwise the next call fails
            // on null.
            var textView = view.FindViewById<FontTextView>(Resource.Id.fragment_third_party_create_account_terms);
            textView.SetNoUnderlineURLText(Resource.String.third_party_create_account_terms);

            return view;
        }
    }
}
