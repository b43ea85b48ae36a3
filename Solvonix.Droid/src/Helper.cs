/*
 * Declares small contracts that activities and fragments implement so other code can toggle a back
 * button, set a title, start image capture or picking, receive PayPal results and drive page
 * indicators. Also declares a month or year selector enum.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Solvonix.Droid
{
    public interface IUpdateToolbar
    {
        void TogglBackButton(bool show);
    }

    public interface IFragmentShowsBackButton
    {
        /// <summary>
        /// HospitalStoreLocatorFragment returns true here, which also makes its OnCreateOptionsMenu
        /// skip the base menu.
        /// </summary>
        bool ShowsBackButton { get; }
    }

    public interface IImageHandlerActivity
    {
        void StartImageCapture();
        void StartImagePicker();
    }

    public interface IPayPalCallbacks
    {
        void HandlePayPalResult(int requestCode, Result resultCode, Intent data);
    }

    public interface ISetTitle
    {
        void SetTitle(string title);
    }

    public interface ISnapViewWithIndicators
    {
        LinearLayout IndicatorContainer { get; set; }
        /// <summary>
        /// Only the position is required; the two flags default so most callers can pass just the
        /// new index.
        /// </summary>
        void OnPositionChanged(int position, bool forceSlide = false, bool postIndicatorChanges = true);
    }

    public enum WalletDatePicker
    {
        Month,
        Year
    }
}
