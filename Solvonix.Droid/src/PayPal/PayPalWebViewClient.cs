/*
 * Watches every navigation and resource request of the PayPal WebView. When a request's host
 * contains a fixed marker, it sends that request's full URL back to the caller as an OK result and
 * finishes the hosting activity.
 */
using System;
using Android.Content;
using Android.Webkit;
using AndroidX.AppCompat.App;
using Xamarin.Essentials;

namespace Solvonix.Droid.PayPal
{
    public class PayPalWebViewClient : WebViewClient
    {
        /// <summary>
        /// Held so the client can set the activity result and close the activity.
        /// </summary>
        readonly AppCompatActivity _activity;

        public PayPalWebViewClient(AppCompatActivity activity)
        {
            _activity = activity;
        }

        public override bool ShouldOverrideUrlLoading(WebView? view, IWebResourceRequest? request)
        {
            // After the activity has been finished, false is still returned, which leaves loading
            // to the WebView itself.
            if (HandlePayPalFinalResponse(request)) return false;

            return base.ShouldOverrideUrlLoading(view, request);
        }

        /// <summary>
        /// Android calls this off the UI thread for each resource request, so a match can come from
        /// here as well as from ShouldOverrideUrlLoading.
        /// </summary>
        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // Returning null lets the WebView fetch the resource normally.
            if (HandlePayPalFinalResponse(request)) return null;

            return base.ShouldInterceptRequest(view, request);
        }

        private bool HandlePayPalFinalResponse(IWebResourceRequest? request)
        {
            // The host is lower-cased, so the match ignores case. A null request, Url or Host
            // makes the whole expression null, and ?? false turns that into no match.
            if (request?.Url?.Host?.ToLower().Contains("petcoapp") ?? false)
            {
                var result = new Intent();

                // The whole URL, including its query string, goes back under the same "url" key
                // the activity reads its start URL from.
                result.PutExtra("url", request.Url.ToString());

                _activity.SetResult(Android.App.Result.Ok, result);

                _activity.Finish();

                return true;
            }

            return false;
        }
    }
}
