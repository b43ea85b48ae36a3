/*
 * Shows the forgot-password form with the logo and declares through IFragmentShowsBackButton that
 * a back button is shown. A back press runs the view model's CancelCommand, and returning true
 * marks the press as handled.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class ForgotPasswordFragment : FormFragment<ForgotPasswordViewModel>, IFragmentShowsBackButton
    {       
        public bool ShowsBackButton => true;
        protected override int FragmentId => Resource.Layout.ForgotPasswordFragment;
        protected override bool ShouldShowLogo => true;      

        public override bool OnBackPressed()
        {
            ViewModel.CancelCommand.Execute();

            return true;
        }
    }
}
