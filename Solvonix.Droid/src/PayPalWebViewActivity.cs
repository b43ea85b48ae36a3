/*
 * Hosts a web checkout page in a WebView and reports its outcome to the activity that started it.
 * The starting intent's "url" extra is loaded with JavaScript, third-party cookies, a wide
 * viewport and a fixed user agent. PayPalWebViewClient checks every navigation and resource
 * request. The first one whose host contains the return marker string puts its full URL into the
 * result and finishes the activity. Back returns OK with an empty url, so the caller has to tell
 * an empty string apart from a real return URL.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using AndroidX.AppCompat.App;

using MvvmCross.Platforms.Android.Views;

using Solvonix.Core;

using System;

using Xamarin.Essentials;

namespace Solvonix.Droid
{
    [Activity(Theme = "@style/MyTheme.Fullscreen", ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PayPalWebViewActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.view_paypalwebview);
            WebView myWebView = FindViewById<WebView>(Resource.Id.paypalWv);
            CookieManager cookieManager = CookieManager.Instance;
            cookieManager.SetAcceptThirdPartyCookies(myWebView, true);

            string url = Intent.GetStringExtra("url");

            var activity = this;
            myWebView.SetWebViewClient(new PayPalWebViewClient(this));
            myWebView.Settings.LoadWithOverviewMode = true;
            myWebView.Settings.UseWideViewPort = true;
            myWebView.Settings.JavaScriptEnabled = true;
            myWebView.Settings.UserAgentString = "Mozilla/5.0 (iPad; CPU OS 9_3_2 like Mac OS X) AppleWebKit/601.1.46 (KHTML, like Gecko) Version/9.0 Mobile/13F69 Safari/601.1";
            myWebView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            myWebView.LoadUrl(url);
        }

        /// <summary>
        /// Back is reported as Result.Ok with an empty url rather than as Canceled.
        /// </summary>
        public override void OnBackPressed()
        {
            var ret = new Intent();
            ret.PutExtra("url", "");
            SetResult(Result.Ok, ret);
            Finish();
        }
    }

    public class PayPalWebViewClient : WebViewClient
    {
        private AppCompatActivity _activity;
        public PayPalWebViewClient(AppCompatActivity activity)
        {
            _activity = activity;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // On a match the activity has already been finished; returning false lets the WebView
            // carry on with the load.
            if (HandlePayPalFinalResponse(request))
                return false;

            return base.ShouldOverrideUrlLoading(view, request);
        }

        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            // Returning null tells the WebView to fetch the resource itself. The match is checked
            // here too, so sub-requests to the return host also end the flow.
            if (HandlePayPalFinalResponse(request))
                return null;
            return base.ShouldInterceptRequest(view, request);
        }

        protected bool HandlePayPalFinalResponse(IWebResourceRequest request)
        {
            // Case-insensitive substring test on the host; a URL without a host never matches.
            if (request.Url?.Host == null || !request.Url.Host.ToLower().Contains("petcoapp"))
                return false;

            var ret = new Intent();
            ret.PutExtra("url", request.Url.ToString());
            _activity.SetResult(Result.Ok, ret);
            _activity.Finish();

            return true;
        }
    }
}
