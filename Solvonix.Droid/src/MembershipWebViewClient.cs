/*
 * Drives the main membership web view and its helpers. After each page load it writes every entry
 * of the view model's local-storage dictionary into the page, hides the loading indicator and may
 * resize the view. Navigation to the store locator, phone, email and main-site links is redirected
 * to view model or fragment actions instead of loading in place. `MembershipPopupClient` applies
 * similar routing to requests made inside pop-up windows, and `MembershipJsInterface` exposes a
 * method that page scripts can call.
 */
using Android.Webkit;
using Solvonix.Core;
using Java.Interop;
using Java.Lang;
using Newtonsoft.Json;

namespace Solvonix.Droid
{
    public class MembershipWebViewClient : WebViewClient
    {
        private MembershipWebViewFragment _frag;

        public MembershipWebViewClient(MembershipWebViewFragment frag)
        {
            _frag = frag;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            foreach (var kvp in _frag.ViewModel.LocalStorageDictionary)
            {
                // `SerializeObject` turns each string into a quoted, escaped JavaScript string
                // literal, and null keys or values become empty strings. For example, key `a` and
                // value `b` produce `localStorage.setItem("a", "b")`.
                var script = "localStorage.setItem(" + JsonConvert.SerializeObject(kvp.Key ?? "") + ", " + JsonConvert.SerializeObject(kvp.Value ?? "") + ")";
                _frag._webView.EvaluateJavascript(script, null);
            }

            _frag.HideLoadingIndicator();

            // Comparing with false means a null `url` gives null rather than false, so no resize
            // happens in that case.
            if (url?.Contains("</body>") == false)
                _frag.ResizeWebView();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // The site check below uses the host, so a site address that appears only in the path
            // or query does not count. `url` is used for the prefix and substring checks.
            var host = request.Url?.Host?.ToLower() ?? "";
            var url = request.Url?.ToString().ToLower() ?? "";

            if (url.Contains("stores.solvonix.com"))
            {
                _frag.ViewModel.StoreLocatorRedirect();
                return true;
            }

            if (url.StartsWith("tel:"))
            {
                _frag.CallStore(url.Replace("tel:", ""));
                return true;
            }

            if (url.StartsWith("mailto:"))
            {
                _frag.ViewModel.SendEmail(url.Replace("mailto:", ""));
                return true;
            }

            // Within the site, links to the sign-in form, grooming, or non-membership hosts are
            // redirected, and a membership-host rewards link switches to the account tab. Every
            // other membership-host link does nothing, but the method still returns true, so it is
            // not loaded.
            if (host.Contains("solvonix.com"))
            {
                if (url.Contains("logonform"))
                    _frag.ViewModel.UserLoginRedirect();
                else if (url.Contains("dog-grooming") || url.Contains("petcoservicesbookgroomingview"))
                    _frag.ViewModel.GroomingRedirect();
                else if (!host.Contains("membership"))
                    _frag.ViewModel.OpenUrl(request.Url.ToString());
                else if (url.Contains("palsrewardsandoffersview"))
                    _frag.ViewModel.AccountTabRedirect();

                return true;
            }

            // Reached only for links that are not on the site's hosts. It posts a tracking event
            // and scrolls to the top on the UI thread, then lets the web view load the page
            // normally.
            if (url.Contains("/confirmation"))
            {
                _frag.ViewModel.TrackingService.PostTrackingEvent("membership-tracking");
                _frag.Activity?.RunOnUiThread(() =>
                {
                    try
                    {
                        view.ScrollTo(0, 0);
                    }
                    catch
                    {
                        //sometimes can crash due to exceptions
                    }
                });
            }
            return base.ShouldOverrideUrlLoading(view, request);
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            if (HandleMembershipLeaveResponse(request))
            {
                return null;
            }
            return base.ShouldInterceptRequest(view, request);
        }

        /// <summary>
        /// Uses the same URL tests as navigation, but checks the site domain against the whole URL
        /// rather than the host.
        /// </summary>
        protected bool HandleMembershipLeaveResponse(IWebResourceRequest request)
        {
            var url = request.Url?.ToString().ToLower() ?? "";
            if (url.Contains("stores.solvonix.com") ||
                url.StartsWith("tel:") ||
                url.StartsWith("mailto:") ||
                url.Contains("solvonix.com"))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Once registered with the web view, `[Export]` and `[JavascriptInterface]` make
    /// `StoreMembershipData` callable from page JavaScript. A null argument is turned into an empty
    /// string.
    /// </summary>
    public class MembershipJsInterface : Java.Lang.Object
    {
        MembershipWebViewFragment _fragment;

        public MembershipJsInterface(MembershipWebViewFragment fragment)
        {
            _fragment = fragment;
        }

        [Export]
        [JavascriptInterface]
        public void StoreMembershipData(Java.Lang.String data)
        {
            var dataString = string.Empty;
            if (data != null)
            {
                dataString = data.ToString();
            }

            _fragment.Activity.RunOnUiThread(() =>
            {

            });
        }
    }

    public class MembershipPopupClient : WebViewClient
    {
        private MembershipWebViewFragment _frag;

        public MembershipPopupClient(MembershipWebViewFragment frag)
        {
            _frag = frag;
        }

        /// <summary>
        /// Requests whose host is outside the site and that are not email links get null at once,
        /// so the pop-up loads them itself. Matching requests are routed by the first keyword
        /// found; in every case null is returned, so the pop-up also loads the request.
        /// </summary>
        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            var host = request?.Url?.Host?.ToString().ToLower() ?? "";
            var url = request?.Url?.ToString().ToLower() ?? "";
            if (!host.Contains("solvonix.com") && !url.StartsWith("mailto:") && !host.StartsWith("tel:"))
                return null;

            if (url.Contains("logonform"))
                _frag.ViewModel.UserLoginRedirect();
            else if (url.Contains("privacy-policy") || url.Contains("terms-of-use") || url.Contains("petcoinsuranceview"))
                _frag.OpenUrl(request.Url.ToString());
            else if (url.Contains("dog-grooming") || url.Contains("petcoservicesbookgroomingview"))
                _frag.ViewModel.GroomingRedirect();
            else if (url.Contains("palsrewardsandoffersview"))
                _frag.ViewModel.AccountTabRedirect();
            else if (url.StartsWith("mailto:"))
                _frag.ViewModel.SendEmail(url.Replace("mailto:", ""));
            else if (url.StartsWith("tel:"))
                _frag.ViewModel.CallStore(url.Replace("tel:", ""));

            return null;
        }
    }
}
