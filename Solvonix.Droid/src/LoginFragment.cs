/*
 * Shows the login form with the logo. It hides the keyboard when the fragment pauses and shows the
 * back button when the options menu is built. OnCreate switches the window to resize for the soft
 * keyboard and OnDestroy switches it back to pan.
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
    public class LoginFragment : BaseFragment<LoginViewModel>        
    {
        protected override int FragmentId => Resource.Layout.LoginFragment;
        protected override bool ShouldShowLogo => true;
        protected override bool HideKeyboardOnPause => true;

        public override bool OnBackPressed()
        {
            // Any exception from CancelCommand is discarded, so a back press is always reported as
            // handled.
            try
            {
                ViewModel.CancelCommand.Execute();
            }
            catch { }

            return true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);

            SetBackButtonVisibility(true);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }
    }
}
