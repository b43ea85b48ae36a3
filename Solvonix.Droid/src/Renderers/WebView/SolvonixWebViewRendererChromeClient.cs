/*
 * Handles file pickers and console messages from the main app web view, acting on the renderer
 * that created it. OnShowFileChooser launches a system chooser through MainActivity and keeps the
 * page's callback until the result arrives. OnConsoleMessage reads lowercase markers written to
 * the page console and, through the renderer's view model, toggles the busy overlay, adds a wallet
 * card, scrolls to the top or posts booking tracking; the first matching marker wins. A static
 * flag carries the hospital-flow marker to the next booking message.
 */
using Android.Content;
using Android.Webkit;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.UI.Entities.PageModels;
using System;
using System.Diagnostics;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Droid.Renderers.WebView
{
    public class SolvonixWebViewRendererChromeClient : WebChromeClient
    {
        /// <summary>
        /// Held weakly so this client does not keep the renderer alive; once it is collected,
        /// console messages return false without any handling.
        /// </summary>
        private readonly WeakReference<SolvonixWebViewRenderer> _rendererRef;
        /// <summary>
        /// Static, so it is shared by every client instance: a hospital marker seen in one web view
        /// affects the next booking seen in any other.
        /// </summary>
        private static bool _isHospital = false;
        private IValueCallback _message;

        public SolvonixWebViewRendererChromeClient(SolvonixWebViewRenderer renderer)
        {
            _rendererRef = new WeakReference<SolvonixWebViewRenderer>(renderer);
        }

        public override bool OnShowFileChooser(Android.Webkit.WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            // Only the latest callback is kept; a second chooser answers and replaces the pending one.
            _message?.OnReceiveValue(null);
            _message = null;
            // CreateIntent builds the chooser intent from the page's request; without one the page
            // gets false and nothing is pending, since _message was cleared above.
            var intent = fileChooserParams.CreateIntent();
            if (intent == null) { return false; }
            intent.AddCategory(Intent.CategoryOpenable);
            // Only MainActivity can deliver the result callback; under any other activity no
            // chooser is shown and false is returned.
            if (Xamarin.Essentials.Platform.CurrentActivity is MainActivity mainActivity)
            {
                var intentChooser = Intent.CreateChooser(intent, "File Chooser");
                if (intentChooser == null) { return false; }
                _message = filePathCallback;
                // The lambda reads the _message field when the result arrives rather than
                // capturing filePathCallback, and clears it after answering.
                mainActivity.StartActivityWithResultCallback(intentChooser, 1, (resultCode, data) =>
                {
                    if (_message != null)
                    {
                        // A cancelled chooser returns null data, so the callback is answered with null.
                        _message.OnReceiveValue(data != null ? FileChooserParams.ParseResult((int)resultCode, data) : null);
                        _message = null;
                    }
                });
                return true;
            }
            return false;
        }

        public override bool OnConsoleMessage(ConsoleMessage consoleMessage)
        {
            try
            {
                // The message is lowercased, so every match below is lowercase too; the query string
                // passed on is taken from the original text.
                var rawMessage = consoleMessage?.Message();
                var message = rawMessage?.ToLower();
                if (string.IsNullOrEmpty(message)) { return base.OnConsoleMessage(consoleMessage); }
                _rendererRef.TryGetTarget(out var renderer);
                // Without a live renderer and view model the message is not passed to the base
                // handler.
                if (renderer == null || renderer.SolvonixWebPageViewModelObject == null) { return false; }

                Debug.WriteLine(message);

                // Only the first matching marker in this chain acts; for example, a message
                // holding both "send sleep" and "#confirmation" only sets the busy flag.
                if (message.Contains("send sleep"))
                {
                    renderer.SolvonixWebPageViewModelObject.IsTransparentBusy = true;
                }
                else if (message.Contains("send wake"))
                {
                    renderer.SolvonixWebPageViewModelObject.IsTransparentBusy = false;
                }
                else if (message.Contains("vital_care_wallet_card"))
                {
                    if (renderer.SolvonixWebPageViewModelObject.WebType == WebViewType.ManageGrooming
                                  || renderer.SolvonixWebPageViewModelObject.WebType == WebViewType.ManageStylist
                                  || renderer.SolvonixWebPageViewModelObject.WebType == WebViewType.ManageBoarding)
                    {
                        // If "querystring:" is absent, no card is added.
                        var queryIndex = rawMessage.IndexOf("querystring:", StringComparison.OrdinalIgnoreCase);
                        if (queryIndex >= 0)
                        {
                            // Example: raw "VITAL_CARE_WALLET_CARD querystring:id=7&Type=A" passes
                            // "id=7&Type=A", with its case kept.
                            var queryString = rawMessage.Substring(queryIndex + "querystring:".Length);
                            renderer.SolvonixWebPageViewModelObject.AddCardToWallet(queryString);
                        }
                    }
                }
                else if (message.Contains("scroll") && message.Contains("#confirmation"))
                {
                    // Both words must appear, in any order, for the renderer to scroll to the top.
                    renderer.ScrollToTop();
                }
                else if (message.Contains("end of the hospital flow"))
                {
                    _isHospital = true;
                }
                else if (message.Contains("appointment") && message.Contains("booked"))
                {
                    // The lowercased message is passed on. Each booking posts grooming-booked; if
                    // the hospital marker came first, vet-hospital-booked is posted too and the
                    // flag is reset so it counts once.
                    renderer.SolvonixWebPageViewModelObject.HandleAppointmentConfirmation(message);
                    renderer.SolvonixWebPageViewModelObject.PostTracking("grooming-booked");

                    if(_isHospital)
                    {
                        renderer.SolvonixWebPageViewModelObject.PostTracking("vet-hospital-booked");
                        _isHospital = false;
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.WriteLine($"****** {e} ******");
            }
            return base.OnConsoleMessage(consoleMessage);
        }
    }
}
