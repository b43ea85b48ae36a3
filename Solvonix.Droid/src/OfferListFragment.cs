/*
 * Configures the shared recycler-view fragment base for the offer list, overriding only its
 * refresh, background and adapter settings.
 */
using Android.Graphics;
using MvvmCross.DroidX.RecyclerView;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Offer list with no pull-to-refresh on a white background.
    /// </summary>
    [PushPresentation(typeof(MainViewModel), false, true, true)]
    public class OfferListFragment : BaseRecyclerViewFragment<OfferListViewModel>
    {
        protected override bool EnablePullToRefresh => false;

        protected override Color RecyclerBackgroundColor => Color.White;

        /// <summary>
        /// Each read builds a new plain adapter over the fragment's binding context, cast to the
        /// Android binding context interface.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);
    }
}
