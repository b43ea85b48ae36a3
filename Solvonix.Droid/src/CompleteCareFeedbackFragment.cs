/*
 * Shows the feedback comment view model modally, with the logo hidden and the keyboard hidden on
 * pause.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class CompleteCareFeedbackFragment : BaseFragment<FeedbackCommentViewModel>
    {
        protected override int FragmentId => Resource.Layout.CompleteCareFeedbackView;

        protected override bool ShouldShowLogo => false;

        public override bool OnBackPressed()
        {
            // Back runs the view model's cancel command, and returning true consumes the press.
            ViewModel.CancelCommand.Execute();
            return true;
        }

        protected override bool HideKeyboardOnPause => true;
    }
}
