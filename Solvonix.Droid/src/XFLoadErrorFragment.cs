/*
 * Declares Android fragments for MvvmCross views. Each fragment names its layout resource through
 * FragmentId and is pushed onto the MainViewModel host with a back-stack entry and no animation.
 * XFLoadErrorFragment and SolvonixPartnerLoginFragment also carry a ModalPresentation attribute
 * without animation. All but XFLoadErrorFragment are tied to a specific view model type, and the
 * hospital page uses the web-view base fragment.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using MvvmCross;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace Solvonix.Droid
{
    [ModalPresentation(withAnimation: false)]
    [PushPresentation(typeof(MainViewModel), addToBackStack: true, animated: false)]
    public class XFLoadErrorFragment : BaseFragment
    {
        /// <summary>
        /// Because it uses the non-generic BaseFragment, this fragment declares no particular view
        /// model type.
        /// </summary>
        protected override int FragmentId => Resource.Layout.xfloaderror;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }

    [ModalPresentation(withAnimation: false)]
    [PushPresentation(typeof(MainViewModel), addToBackStack: true, animated: false)]
    public class SolvonixPartnerLoginFragment : BaseFragment<SolvonixPartnerLoginViewModel>
    {
        protected override int FragmentId => Resource.Layout.petcopartnerloginview;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }

    [PushPresentation(typeof(MainViewModel), addToBackStack: true, animated: false)]
    public class ZalrinixVetsFragment : BaseFragment<ZalrinixVetsViewModel>
    {
        protected override int FragmentId => Resource.Layout.vetcovetsview;
    }

    [PushPresentation(typeof(MainViewModel), addToBackStack: true, animated: false)]
    public class HospitalWebViewFragment : BaseWebViewFragment<HospitalWebViewViewModel>
    {
        protected override int FragmentId => Resource.Layout.hospitalwebview;
    }
}
