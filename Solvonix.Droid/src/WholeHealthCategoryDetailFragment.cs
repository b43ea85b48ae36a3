/*
 * Displays the category detail list view model's items in a recycler view, using the base
 * fragment's layout and binding setup.
 */
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Forms.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel))]
    public class WholeHealthCategoryDetailFragment : BaseRecyclerViewFragment<WholeHealthCategoryDetailListViewModel>
    {
        /// <summary>
        /// Each read of this property builds a new adapter, and the cast throws
        /// InvalidCastException if the binding context is not an Android binding context.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        /// <summary>
        /// Pull-to-refresh is turned off for this list.
        /// </summary>
        protected override bool EnablePullToRefresh => false;
    }
}
