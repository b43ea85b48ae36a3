/*
 * Shows the user request form with the logo and a back button, hides the keyboard on pause and
 * sends back presses to CancelCommand. Between OnCreate and OnDestroy it resizes the window for
 * the soft keyboard and listens on MessagingCenter for two messages. Each message carries text
 * that is announced to TalkBack on a particular layout. Subscribe and Unsubscribe must name the
 * same sender type and message string, or the later Unsubscribe does not match the subscription.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Views.Accessibility;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;
using Xamarin.Forms;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class UserRequestFragment : FormFragment<UserRequestViewModel>, IFragmentShowsBackButton
    {
        protected override int FragmentId => Resource.Layout.UserRequestFragment;
        protected override bool ShouldShowLogo => true;
        public bool ShowsBackButton => true;
        protected override bool HideKeyboardOnPause => true;

        public override bool OnBackPressed()
        {
            ViewModel.CancelCommand.Execute();

            return true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

            // The source argument is null, so a message with this name from any
            // UserRequestViewModel instance is delivered.
            MessagingCenter.Subscribe<UserRequestViewModel, string>(this, "TriggerPalsToggleTalkbackMessage", TriggerPalsToggleTalkback, null);
            MessagingCenter.Subscribe<EntryCellViewModel, string>(this, "TriggerShowHideTalkBackMessage", TriggerShowHideTalkBack, null);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            this.Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

            MessagingCenter.Unsubscribe<UserRequestViewModel, string>(this, "TriggerPalsToggleTalkbackMessage");
            MessagingCenter.Unsubscribe<EntryCellViewModel, string>(this, "TriggerShowHideTalkBackMessage");
        }

        private void TriggerPalsToggleTalkback(UserRequestViewModel vm, string value)
        {
            var layout = this.View.FindViewById<LinearLayout>(Resource.Id.tapLabel);

            // Moves accessibility focus to the tapLabel layout first, then speaks the text with a
            // hint; a value of "On" is read as "On, double tap to activate".
            layout.SendAccessibilityEvent(EventTypes.ViewFocused);
            layout.AnnounceForAccessibility(value + ", double tap to activate");
        }

        private void TriggerShowHideTalkBack(EntryCellViewModel vm, string value)
        {
            var layout = this.View.FindViewById<LinearLayout>(Resource.Id.containerPassword);

            layout.SendAccessibilityEvent(EventTypes.ViewFocused);
            layout.AnnounceForAccessibility(value + ", double tap to activate");
        }
    }
}
