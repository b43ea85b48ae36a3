/*
 * Controls navigation inside the grooming web view. Every page finish hides the fragment's loading
 * indicator. Links to the store locator, phone links and links on the main site are taken over by
 * the fragment instead of loading in place, and anything else loads normally.
 */
using Android.Webkit;

namespace Solvonix.Droid
{
    public class GroomingWebViewClient : WebViewClient
    {
        private GroomingFragment _frag;

        public GroomingWebViewClient(GroomingFragment frag)
        {
            _frag = frag;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            _frag.HideLoadingIndicator();
        }

        /// <summary>
        /// Returning true stops the web view from loading the URL itself. The lowercased copy is
        /// used only for matching, and the original `rawUrl` is what `OpenUrl` receives so that
        /// case-sensitive parts survive.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var rawUrl = request.Url.ToString();
            var url = rawUrl.ToLower();

            // This test must come before the general site check, because store locator links also
            // contain "solvonix.com".
            if (url.Contains("stores.solvonix.com"))
            {
                _frag.ReloadWebView();
                return true;
            }

            if (url.StartsWith("tel:"))
            {
                // Only the "tel:" prefix is removed, so a link such as `tel:5551234` dials
                // `5551234`.
                _frag.CallStore(url.Replace("tel:", ""));
                return true;
            }

            if (url.Contains("solvonix.com"))
            {
                // A link to the sign-in form closes the fragment; any other link on the site opens
                // outside this web view.
                if (url.Contains("logonform"))
                    _frag.CloseGracefully();
                else
                    _frag.OpenUrl(rawUrl);
                return true;
            }

            return base.ShouldOverrideUrlLoading(view, request);
        }

        /// <summary>
        /// Returning null lets the web view load the resource itself. Requests matching the same
        /// URL tests as navigation get that answer directly, and all others go to the base
        /// implementation.
        /// </summary>
        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            if (HandleGroomingLeaveResponse(request))
            {
                return null;
            }
            return base.ShouldInterceptRequest(view, request);
        }

        protected bool HandleGroomingLeaveResponse(IWebResourceRequest request)
        {
            var url = request.Url.ToString().ToLower();
            if (url.Contains("stores.solvonix.com") || url.StartsWith("tel:") || url.Contains("solvonix.com"))
            {
                return true;
            }

            return false;
        }
    }
}
