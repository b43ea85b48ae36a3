/*
 * Hosts a full-screen WebView that opens the URL the caller passes in the "url" extra.
 * PayPalWebViewClient watches where the page navigates and ends the activity with a result.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using Xamarin.Essentials;
using AndroidX.AppCompat.App;
using Android.Content.PM;
using Android.Webkit;
using Solvonix.Core.Entities.Extensions;

namespace Solvonix.Droid.PayPal
{
    /// <summary>
    /// Declaring Orientation as a handled configuration change means the activity is not recreated
    /// on rotation, so the loaded page survives, and the screen is also locked to portrait.
    /// </summary>
    [Activity(Theme = "@style/MainTheme", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PayPalWebViewActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var wv = new WebView(this);

            SetContentView(wv);

            // Instance may be null, hence the null-conditional. Allowing third-party cookies lets
            // embedded payment frames keep their session.
            CookieManager.Instance?.SetAcceptThirdPartyCookies(wv, true);

            // The client calls SetResult and Finish on this activity once navigation reaches the
            // return host.
            wv.SetWebViewClient(new PayPalWebViewClient(this));

            wv.Settings.LoadWithOverviewMode = true;
            wv.Settings.UseWideViewPort = true;
            wv.Settings.JavaScriptEnabled = true;
            // Replaces the WebView's default user agent with a fixed mobile Safari string, so the
            // served pages see that browser instead of an Android WebView.
            wv.Settings.UserAgentString = "Mozilla/5.0 (iPad; CPU OS 9_3_2 like Mac OS X) AppleWebKit/601.1.46 (KHTML, like Gecko) Version/9.0 Mobile/13F69 Safari/601.1";
            wv.Settings.JavaScriptCanOpenWindowsAutomatically = true;

            var url = Intent?.GetStringExtra("url");

            // If no URL was passed, the activity stays open on a blank WebView and sets no result.
            if (url.IsNull()) return;

            wv.LoadUrl(url);
        }
    }
}
