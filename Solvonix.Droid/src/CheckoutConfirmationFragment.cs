/*
 * Defines a modal checkout confirmation list screen: items are bound through a recycler adapter
 * built on the fragment's binding context, pull-to-refresh is off, and back presses go to the view
 * model's close command.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace Solvonix.Droid
{
    /// <summary>
    /// Shown modally, with no pull-to-refresh.
    /// </summary>
    [ModalPresentation(true)]
    public class CheckoutConfirmationFragment : BaseRecyclerViewFragment<CheckoutConfirmationViewModel>
    {
        protected override IMvxRecyclerAdapter RecyclerViewAdapter
        {
            get
            {
                // Each read of this property builds a new adapter, casting the binding context to
                // the Android binding context the adapter takes.
                return new MvxRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);
            }
        }

        protected override bool EnablePullToRefresh => false;

        public override bool OnBackPressed()
        {
            // Back runs the close command instead of popping the stack.
            ViewModel.CloseCommand.Execute();
            return true;
        }

        protected override int FragmentId => Resource.Layout.fragment_checkout_confirmation;
    }
}
