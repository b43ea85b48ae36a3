/*
 * Shows the Rx info main screen as a fullscreen modal list with a toolbar, no pull-to-refresh and
 * no options menu. Back runs the view model's cancel command.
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
    [ModalPresentation(fullscreen: true)]
    public class RxInfoMainFragment : BaseRecyclerViewFragment<RxInfoMainViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_recycler_view_standard_with_toolbar;
        /// <summary>
        /// Each read of this property creates a new adapter bound to the fragment's binding
        /// context.
        /// </summary>
        protected override IMvxRecyclerAdapter RecyclerViewAdapter => new MvxRecyclerAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);
        protected override bool EnablePullToRefresh => false;

		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
			HasOptionsMenu = false;
        }

		/// <summary>
		/// Cancel replaces the default back handling, and returning true reports the press as
		/// handled.
		/// </summary>
		public override bool OnBackPressed()
        {
            ViewModel.CancelCommand.Execute();
            return true;
        }
    }
}
