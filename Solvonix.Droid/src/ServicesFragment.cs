/*
 * The Services screen, pushed over the main screen and also told when its tab is shown. On
 * creation it switches the window to resize for the keyboard and hides any open keyboard, and
 * OnDestroy sets the mode to pan. Back presses dispose the view model and go to shop landing, and
 * a tab display forwards its parameter to NavigateToTile.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Solvonix.Core;

namespace Solvonix.Droid
{
    [PushPresentation(typeof(MainViewModel), BackStackInclusive = false, Animated = true, WithToolbarTransition = true)]
    public class ServicesFragment : BaseFragment<ServicesViewModel>, ITabSwitchHandler
    {
        protected override int FragmentId => Resource.Layout.services_main_view;

        #region Lifecycle Events
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnResume()
        {
            base.OnResume();
            baseMvxActivity.SetTitle("Services");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            try
            {
                InputMethodManager imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                // CurrentFocus can be null; any failure is swallowed so the view is still
                // returned.
                imm.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, 0);
            }
            catch { }

            return view;
        }

        /// <summary>
        /// Returning true marks the back press as handled. The view model is disposed before the
        /// navigation call.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel.Dispose();
            ViewModel.NavigateToShopLanding();
            return true;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan); //restore normal keyboard
        }

        public void OnTabDisplayed(object parameter)
        {
            if (ViewModel != null)
            {
                // The as-cast passes null when the parameter is not a ServicesParameter.
                ViewModel.NavigateToTile(parameter as ServicesParameter);
            }
        }
        #endregion
    }
}
