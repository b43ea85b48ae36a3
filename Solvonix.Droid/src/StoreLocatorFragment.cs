/*
 * A plain store locator screen, pushed without modal presentation into the MainViewModel host and
 * drawn from fragment_storelocator. Its behaviour comes from BaseFragment and
 * StoreLocatorViewModel.
 */
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.ViewModels;
using AndroidX.Fragment.App;
using Android.Gms.Maps;
using Android.Locations;
using Android.App;
using AndroidX.CardView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.Tabs;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(false)]
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class StoreLocatorFragment : BaseFragment<StoreLocatorViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_storelocator;

        /// <summary>
        /// Only delegates to the base implementation and adds nothing.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
