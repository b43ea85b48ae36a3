/*
 * Android fragment for InboxViewModel, inflated from the fragment_inbox layout. All of its
 * behaviour comes from BaseFragment and the MvvmCross presentation attributes.
 */
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Presenters.Attributes;
using Solvonix.DataObjects;
using Solvonix.Core;
using Android.OS;
using Google.Android.Material.TextView;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using ElnoNix;
using ElnoNix.MessageCenter;
using ElnoNix.NETStandard;
using Android.Graphics;
using Google.Android.Material.AppBar;
using Java.Util;
using AndroidX.AppCompat.App;
using Xamarin.Forms.Platform.Android;
using MvvmCross.Forms.Presenters.Attributes;

namespace Solvonix.Droid
{
    [ModalPresentation(isModal: false)]
    [PushPresentation(viewModelType: typeof(MainViewModel), useHamburger: false, addToBackStack: true, clearBackStackBefore: true)]
    public class InboxFragment : BaseFragment<InboxViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_inbox;

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
	}
}
