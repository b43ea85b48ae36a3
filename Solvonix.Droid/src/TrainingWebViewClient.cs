/*
 * Drives the Training WebView. Page start and finish show and hide the fragment's loading
 * indicator. ShouldOverrideUrlLoading runs each navigation through an ordered chain of checks on
 * the lowercased URL. Login pages close the screen, tel and sms links go to the phone, store and
 * home links restart at ServiceUrl, and order detail pages are blocked. Booking confirmations are
 * tracked, and the terms page opens outside the WebView. Anything unmatched keeps the base
 * decision.
 */
using Android.App;
using Android.Graphics;
using Android.Webkit;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Serilog;
using Uri = Android.Net.Uri;
using Android.Content;

namespace Solvonix.Droid
{
    public class TrainingWebViewClient : WebViewClient
    {
        private ServicesWebViewFragment _frag;

        public TrainingWebViewClient(ServicesWebViewFragment frag)
        {
            _frag = frag;
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            _frag.ShowLoadingIndicator();
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _frag.HideLoadingIndicator();
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // The base result is kept and returned for groom- URLs and for any URL that no check
            // handles.
            var shouldOverrideUrlLoading = base.ShouldOverrideUrlLoading(view, request);

            // Checks use the lowercase copy; the original casing is kept for sms and the terms
            // page, where the URL is handed on.
            var originalUrl = request.Url.ToString();
            var url = originalUrl.ToLower();

            if (url == null) { return false; }

            if (url.Contains("petcoapp.com/login") || url.Contains("logonform"))
            {
                // Popping the back stack closes this screen.
                _frag.FragmentManager.PopBackStack();
                return true;
            }

            if (url.StartsWith("tel:"))
            {
                // "tel:5551234" becomes "5551234" for the store call.
                _frag.CallStore(url.Replace("tel:", ""));
                return true;
            }

            if (url.StartsWith("sms:"))
            {
                _frag.sendSMS(originalUrl);
                return true;
            }

            // The groom- check comes before the store, order and confirmation checks, so a URL
            // with groom- in it gets the base decision even if it also matches those.
            if (url.Contains("groom-"))
            {
                return shouldOverrideUrlLoading;
            }

            if (url.Contains("stores.solvonix.com") || url == "https://www.solvonix.com/")
            {
                // stores and "returning to Solvonix.com" URL go to the
                // initial URL of the training site.
                _frag.SetWebViewUrl(_frag.ViewModel.ServiceUrl);
                return true;
            }

            if (url.Contains("orderdetail"))
            {
                return true;
            }

            //If the user has successfully booked a Dog Training class, the following page will appear.
            if (url.Contains("ordershippingbillingconfirmationview"))
            {
                // No return here, so after tracking the URL falls through to the remaining checks
                // and normally loads.
                _frag.ViewModel.TrackingService.PostTrackingEvent("in-store-training-booked");

                _frag.ViewModel.SendBranchTracking(this.GetOrderIdFromUri(url));
            }

            if (url.Contains("dog-training-terms-conditions"))
            {
                _frag.ViewModel.OpenUrl(originalUrl);
                return true;
            }

            return shouldOverrideUrlLoading;
        }

        /// <summary>
        /// Called for every resource request. Returning null lets the WebView fetch the resource
        /// itself.
        /// </summary>
        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            if (HandleLeaveResponse(request))
            {
                return null;
            }

            return base.ShouldInterceptRequest(view, request);
        }

        /// <summary>
        /// Gets the lowercased URL, so "orderid" matches any casing of the original key. For
        /// example, "...?orderid=123&amp;x=1" gives "123"; without the key the result is an empty
        /// string.
        /// </summary>
        string GetOrderIdFromUri(string targetUrl)
        {
            var queryString = new System.Uri(targetUrl).Query;
            var queryParameters = Core.HttpUtility.ParseQueryString(queryString);

            if (queryParameters.ContainsKey("orderid"))
            {
                return queryParameters["orderid"];
            }

            return string.Empty;
        }

        /// <summary>
        /// True for mailto, tel and sms schemes and for URLs containing either site domain.
        /// </summary>
        protected bool HandleLeaveResponse(IWebResourceRequest request)
        {
            var targetUrl = request.Url.ToString().ToLower();

            if (targetUrl.StartsWith("mailto:") || targetUrl.Contains("solvonix.com") || targetUrl.Contains("petcoapp.com") ||
                targetUrl.StartsWith("tel:") || targetUrl.StartsWith("sms:"))
            {
                return true;
            }

            return false;
        }
    }
}
