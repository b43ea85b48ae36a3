/*
 * Shows the shop categories in a list with no pull-to-refresh, using a plain MvvmCross adapter
 * bound to the fragment's binding context.
 */
using Android.Runtime;

using MvvmCross.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), false, true, false)]
    public class ShopCategoryListFragment : BaseRecyclerViewFragment<ShopCategoryListViewModel>
    {
        /// <summary>
        /// Turns off the pull-to-refresh gesture for this list.
        /// </summary>
        protected override bool EnablePullToRefresh => false;

        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
    }
}
