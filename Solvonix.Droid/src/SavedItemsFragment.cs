/*
 * Shows the saved items view model as a modal recycler page with pull-to-refresh and a plain
 * MvvmCross adapter.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Solvonix.Core;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class SavedItemsFragment : BaseRecyclerViewFragment<SavedItemsViewModel>
    {
        protected override int FragmentId => Resource.Layout.SavedItemsView;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);

        protected override bool EnablePullToRefresh => true;
    }
}
