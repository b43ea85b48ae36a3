/*
 * Shows the whole-health list in a pull-to-refresh recycler view. Its adapter is an MvvmCross
 * recycler adapter built on the fragment's binding context, cast to the Android binding context.
 */
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Forms.Presenters.Attributes;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel))]
    public class WholeHealthListFragment : BaseRecyclerViewFragment<WholeHealthListViewModel>
    {
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);

        protected override bool EnablePullToRefresh => true;
    }
}
