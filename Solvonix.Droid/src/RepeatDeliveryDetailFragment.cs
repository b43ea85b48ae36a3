/*
 * Shows the repeat delivery detail screen using the shared static-data selection list layout; it
 * adds nothing beyond its base fragment and presentation settings.
 */
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.Content;
using Android.Graphics;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), addToBackStack: false, addClearBackStackForRoot: true, addClearBackStackForRootIfChanged: true)]
    public class RepeatDeliveryDetailFragment : BaseFragment<RepeatDeliveryDetailViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_recycler_view_static_data_selection_list;

		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
