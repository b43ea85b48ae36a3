/*
 * Bridges page JavaScript to the view model of a SolvonixWebView: the page calls
 * StoreFoodCoachData with a string, which is converted from a Java string and passed to the view
 * model captured at construction.
 */
using Android.Webkit;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Java.Interop;

namespace Solvonix.Droid.Renderers.WebView
{
    /// <summary>
    /// Registered as "SolvonixMobileApp" only for FoodCoach pages; only members marked
    /// [JavascriptInterface] can be called from JavaScript.
    /// </summary>
    public class FoodCoachJavascriptInterface : Java.Lang.Object
    {
        #region | Private Members |
        private readonly SolvonixWebPageViewModel _viewModel;
        #endregion

        #region | Constructors |
        /// <summary>
        /// The view model is read once here, so a later change of ControlViewModel on the view is
        /// not seen by this bridge.
        /// </summary>
        public FoodCoachJavascriptInterface(SolvonixWebView solvonixWebView)
        {
            _viewModel = solvonixWebView.ControlViewModel;
        }
        #endregion

        #region | Public |
        [JavascriptInterface]
        [Export]
        public void StoreFoodCoachData(Java.Lang.String data)
        {
            var foodCoachData = string.Empty;
            // A null from JavaScript, such as localStorage.getItem for a missing key, is passed on
            // as an empty string.
            if (data.IsAssigned())
            {
                foodCoachData = data.ToString();
            }
            _viewModel.StoreFoodCoachData(foodCoachData);
        }
        #endregion
    }
}
