using Android.Webkit;

namespace Solvonix.Droid
{
    /// <summary>
    /// Hides the indicator when a page finishes and decides which links leave the WebView.
    /// </summary>
    public class GroomingWebViewRendererClient : WebViewClient
    {
        private GroomingWebViewRenderer _renderer;

        public GroomingWebViewRendererClient(GroomingWebViewRenderer renderer)
        {
            _renderer = renderer;
        }

        /// <summary>
        /// Called when the page has completed rendering
        /// </summary>
        /// <param name="view"></param>
        /// <param name="url"></param>
        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // This can fire together with the console "send wake" signal. HideLoadingIndicator
            // resizes only once.
            _renderer.HideLoadingIndicator();
        }

        /// <summary>
        /// Intercepts the webview and opens specific urls
        /// </summary>
        /// <param name="view"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // The URL is lowercased before matching, so the tel: number passed on is lowercase
            // too. Digits are unaffected.
            string url = request.Url.ToString().ToLower();
            // This check must come before the broader shop-site check below, which also matches
            // store URLs.
            if (url.Contains("stores.shop-site.example"))
            {
                //This escapes out of the menu that appears when viewing a page that has a geofancing/maps widget in it
                _renderer.ReloadWebView();

                return true;
            }
            else if (url.StartsWith("tel:"))
            {
                _renderer.CallStore(url.Replace("tel:", ""));
                return true;
            }
            else if (url.Contains("shop-site.example"))
            {
                // Reaching the logon form closes the screen gracefully rather than showing a
                // sign-in page inside it.
                if (url.Contains("logonform"))
                {
                    _renderer.CloseGracefully();
                    return true;
                }

                // Any other shop-site link is handed to the messenger to open outside the WebView.
                // Returning true keeps it from loading here.
                _renderer.OpenUrl(request.Url.ToString());

                return true;
            }
            else if (url.Contains("vcalendar") || url.Contains("outlook.live.com") || url.Contains("calendar.yahoo.com"))
            {
                //Cancel loading URL in WebView so Android can start the intent for the respective calendar app
                return true;
            }
            return base.ShouldOverrideUrlLoading(view, request);
        }

        /// <summary>
        /// From https://stackoverflow.com/questions/46504238/how-to-intercept-clicks-on-links-of-a-webview-in-android/46504239#46504239
        /// to suppress navigation to browser
        /// other ways of doing it at https://stackoverflow.com/questions/33628773/android-prevent-webview-from-loading-remote-https-url
        /// </summary>
        /// <param name="view"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // First try the blocking rules
            if (HandleGroomingLeaveResponse(request))
            {
                return null;
            }

            // if blocking rules fail, then do your normal return;
            return base.ShouldInterceptRequest(view, request);
        }

        /// <summary>
        /// Matches the same store, tel:, and shop-site URLs that ShouldOverrideUrlLoading takes out
        /// of the WebView. It is called from ShouldInterceptRequest, which runs off the UI thread.
        /// </summary>
        protected bool HandleGroomingLeaveResponse(IWebResourceRequest request)
        {
            string url = request.Url.ToString().ToLower();
            if (url.Contains("stores.shop-site.example") || url.StartsWith("tel:") || url.Contains("shop-site.example"))
            {
                return true;
            }

            // if everything fails return as not blocked
            return false;
        }
    }
}
