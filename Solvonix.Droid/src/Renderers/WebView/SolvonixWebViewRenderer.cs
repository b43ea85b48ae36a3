using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.UI.Controls;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Droid.Renderers.WebView;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using XWebView = Xamarin.Forms.WebView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SolvonixWebView), typeof(SolvonixWebViewRenderer))]
namespace Solvonix.Droid.Renderers.WebView
{
    public class SolvonixWebViewRenderer : Xamarin.Forms.Platform.Android.WebViewRenderer
    {
        private SolvonixWebView _solvonixWebView;
        private string WebUrl { get; set; }
        public SolvonixWebPageViewModel SolvonixWebPageViewModelObject { get; set; }

        public SolvonixWebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<XWebView> e)
        {
            base.OnElementChanged(e);
#if DEBUG
            Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
#endif

            if (Control == null) { return; }

            if (e.NewElement != null)
            {
                _solvonixWebView = (SolvonixWebView)e.NewElement;
                SolvonixWebPageViewModelObject = _solvonixWebView.ControlViewModel;

                CookieManager.Instance?.SetAcceptCookie(true);
                CookieManager.Instance?.SetAcceptThirdPartyCookies(Control, true);

                if (Control == null) { return; }
                Control.SetWebViewClient(new SolvonixWebViewRendererClient(_solvonixWebView));
                Control.SetWebChromeClient(new SolvonixWebViewRendererChromeClient(this));
                Control.Settings.SetAppCacheEnabled(false);
                Control.Settings.CacheMode = CacheModes.NoCache;
                Control.Settings.LoadWithOverviewMode = true;
                Control.Settings.UseWideViewPort = true;
                Control.Settings.JavaScriptEnabled = true;
                Control.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                Control.ScrollbarFadingEnabled = false;
                Control.ScrollBarFadeDuration = 0;
                Control.Settings.SetGeolocationEnabled(true);
                Control.Settings.SetSupportZoom(false);
                Control.Settings.SetSupportMultipleWindows(false);

                if (SolvonixWebPageViewModelObject?.WebType == WebViewType.FoodCoach)
                {
                    Control.Settings.DatabaseEnabled = true;
                    Control.Settings.DomStorageEnabled = true;
                    Control.AddJavascriptInterface(new FoodCoachJavascriptInterface(_solvonixWebView), "SolvonixMobileApp");
                }
            }
        }

        public void ScrollToTop()
        {
            if (Control == null) { return; }
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                try
                {
                    Control?.SetMinimumHeight(Control?.ContentHeight ?? 0);
                    Control?.ScrollTo(0, 0);
                }
                catch { }
            });
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (sender == null) { return; }

            var component = (SolvonixWebView)sender;
            SolvonixWebPageViewModelObject = component.ControlViewModel;

            if (WebUrl == component.WebUrl) { return; }
            WebUrl = component.WebUrl;

            SetUrl();
        }

        private async void SetUrl()
        {
            try
            {
                if (string.IsNullOrEmpty(WebUrl)) { return; }

                if (_solvonixWebView != null && Control != null)
                {                    
                    WebStorage.Instance?.DeleteAllData();
                    RemoveAllCookies();
                    Control?.ClearCache(true);
                    Control?.ClearHistory();
                    await System.Threading.Tasks.Task.Delay(50);
                }

                if (_solvonixWebView == null || Control == null) { return; }
                SolvonixWebPageViewModelObject.IsTransparentBusy = true;
                var headers = new System.Collections.Generic.Dictionary<string, string>();
                var cookieDictionary = SolvonixWebPageViewModelObject?.CookieDictionary;

                if (cookieDictionary?.Count > 0)
                {
                    var domain = new Uri(WebUrl).GetLeftPart(UriPartial.Authority);  // Get domain from raw 'WebUrl'

                    foreach (var cookie in cookieDictionary)
                    {
                        CookieManager.Instance?.SetCookie(domain, $"{cookie.Key}={cookie.Value}");
                    }

                    // Concatenate all cookies into single string
                    var cookieHeaderValue = string.Join("; ", cookieDictionary.Select(c => $"{c.Key}={c.Value}"));
                    headers.Add("Cookie", cookieHeaderValue);
                }

                Control?.LoadUrl(WebUrl, headers);   // to pass 'headers' (for cookies)
            }
            catch (Exception e)
            {
                Debug.WriteLine($"****** {e} ******");
            }
        }

        private void RemoveAllCookies()
        {
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                CookieManager.Instance?.RemoveAllCookies(null);
            }
            else
            {
                CookieManager.Instance?.RemoveAllCookie();
            }
        }
    }
}
