/*
 * Hosts a membership web page in an Android WebView and sends it the account's membership cookies.
 * Assigning Url, which happens when the element's VitalMembershipUrl changes, clears web storage,
 * cookies, cache and history, then fetches a membership token and turns its cookies into
 * CookieDictionary. Those cookies are written into the WebView cookie store for the URL's scheme
 * and host and are also sent as a Cookie header on the load. Public helpers reload, resize,
 * scroll, place a phone call and toggle the element's IsBusy loading flag, and all view changes
 * are posted to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Webkit;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Solvonix.DataObjects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Solvonix.Core.MembershipWebView), typeof(Solvonix.Droid.MembershipWebViewRenderer))]
namespace Solvonix.Droid
{
    public class MembershipWebViewRenderer : WebViewRenderer
    {
        Context _context;
        /// <summary>
        /// Resolved from the MvvmCross container in the constructor.
        /// </summary>
        protected readonly IPlatformService PlatformService;
        readonly IMvxMessenger _messenger;
        MembershipWebView _webView;
        private string _url;
        /// <summary>
        /// The setter starts SetWebViewUrl without awaiting it, so the page loads after the setter
        /// has already returned.
        /// </summary>
        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                SetWebViewUrl(value);
            }
        }
        /// <summary>
        /// Rebuilt from the latest token on each Url assignment; it is left empty when the token or
        /// its cookie list is null.
        /// </summary>
        public Dictionary<string, string> CookieDictionary { get; private set; }
        /// <summary>
        /// Mirrors the element's IsBusy whenever that property changes.
        /// </summary>
        public bool IsBusy { get; set; }

        public MembershipWebViewRenderer(Context context) : base(context)
        {
            _context = context;

            if (PlatformService == null)
                PlatformService = Mvx.IoCProvider.Resolve<IPlatformService>();

            if (_messenger == null)
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {

            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                _webView = (MembershipWebView)e.NewElement;

                // Cookies, including third-party ones for this WebView, are accepted so the
                // membership cookies written later are kept.
                Android.Webkit.CookieManager.Instance.SetAcceptCookie(true);
                Android.Webkit.CookieManager.Instance.SetAcceptThirdPartyCookies(Control, true);
                Control?.SetWebViewClient(new MembershipWebViewRendererClient(this));
                Control?.SetWebChromeClient(new MembershipWebViewRendererChromeClient(this));
                Control?.Settings.SetAppCacheEnabled(false);
                // With no caching, each load goes to the network and carries the current cookies.
                Control.Settings.CacheMode = CacheModes.NoCache;
                Control.Settings.LoadWithOverviewMode = true;
                Control.Settings.UseWideViewPort = true;
                Control.Settings.JavaScriptEnabled = true;
                Control.Settings.DatabaseEnabled = true;
                Control.Settings.DomStorageEnabled = true;
                Control.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                Control?.Settings.SetSupportMultipleWindows(true);
                Control?.Settings.SetGeolocationEnabled(true);
                Control?.Settings.SetSupportZoom(false);

                Control.ScrollbarFadingEnabled = false;
                Control.ScrollBarFadeDuration = 0;
                // Pages call back into this renderer through the JavaScript object named
                // "SolvonixMobileApp".
                Control?.AddJavascriptInterface(new MembershipWebViewRendererJsInterface(this), "SolvonixMobileApp");
            }
        }

        private async void SetWebViewUrl(string value)
        {
            // Old session data is cleared only when an element is attached, followed by a 50 ms
            // pause before the new cookies are set.
            if (_webView != null)
            {
                // Clear Cache
                WebStorage.Instance.DeleteAllData();
                RemoveAllCookies();
                Control.ClearCache(true);
                Control.ClearHistory();
                await System.Threading.Tasks.Task.Delay(50);
            }

            WCSMembershipToken token = await Mvx.IoCProvider.Resolve<IAccountService>().GetMembershipTokenAsync();
            ConfigureCookies(token);

            // For a null or empty URL, storage is still cleared and CookieDictionary rebuilt, but
            // no page is loaded and IsBusy is not set.
            if (!string.IsNullOrEmpty(value))
            {
                _webView.IsBusy = true;

                //Request Headers
                var headers = new Dictionary<string, string>();
                var cookies = CookieDictionary;
                Uri uri = new Uri(value);
                var url = uri.GetLeftPart(UriPartial.Authority);

                //Cookies Aggregated

                foreach (var cookie in cookies)
                {
                    Android.Webkit.CookieManager.Instance.SetCookie(url, cookie.Key + "=" + cookie.Value);
                }

                // Joins the pairs into one header value, for example {a:1, b:2} becomes "a=1;
                // b=2".
                var cookiesString = string.Join("; ", cookies.Select(c => c.Key + '=' + c.Value));
                headers.Add("Cookie", cookiesString);
                // Loads the Url property, which holds the same value when this method was started
                // by the setter.
                Control?.LoadUrl(Url, headers);
            }
        }

        void ConfigureCookies(WCSMembershipToken token)
        {
            CookieDictionary = new Dictionary<string, string>();

            // Dictionary.Add throws on a repeated cookie name, so the token's cookie names must be
            // unique.
            if (token?.Cookies == null) return;
            foreach (WCSAuthCookie cookie in token.Cookies)
            {
                CookieDictionary.Add(cookie.Name, cookie.Value);
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The sender is cast to MembershipWebView, so only that element type may raise these
            // changes.
            if (sender == null) return;

            MembershipWebView webKit = (MembershipWebView)sender;
            if (e.PropertyName == nameof(Core.MembershipWebView.VitalMembershipUrl))
            {
                Url = webKit.VitalMembershipUrl;
            }
            if (e.PropertyName == nameof(Core.MembershipWebView.IsBusy))
            {
                IsBusy = webKit.IsBusy;
            }
        }

        private void RemoveAllCookies()
        {
            // Lollipop and later clear cookies asynchronously with no callback; older versions use
            // the obsolete synchronous call.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                Android.Webkit.CookieManager.Instance.RemoveAllCookies(null);
#pragma warning disable CS0618 // Type or member is obsolete
            else
                Android.Webkit.CookieManager.Instance.RemoveAllCookie();
#pragma warning restore CS0618 // Type or member is obsolete
        }

        public void ReloadWebView()
        {
            // Reload and resize run on the main thread, and any exception from them is ignored.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    Control?.Reload();
                    Control?.SetMinimumHeight(Control.ContentHeight);
                }
                catch
                {

                }
            });
        }


        /// <summary>
        /// This method will allow the Android WebView to resize to its content height; preventing the
        /// need for the majority of scrolling within android
        /// </summary>
        public void ResizeWebView()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // Raising the minimum height to the content height lets the view grow to fit
                    // the page instead of scrolling inside it.
                    Control?.SetMinimumHeight(Control.ContentHeight);
                }
                catch
                {

                }
            });
        }



        public void CallStore(string phoneNumber)
        {
            // The returned task is not awaited, so the call is started and this method returns at
            // once.
            PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        public void ShowLoadingIndicator()
        {
            if (_webView != null)
                _webView.IsBusy = true;
        }

        public void HideLoadingIndicator()
        {
            // A resize happens only when the view was busy, so a page that finishes loading grows
            // the view once per load.
            if (_webView == null) return;
            if (_webView.IsBusy)
                ResizeWebView();

            _webView.IsBusy = false;
        }

        /// <summary>
        /// This will Scroll to scroll to the top
        /// </summary>
        public void ScrollToTop()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    Control?.ScrollTo(0, 0);
                }
                catch
                {

                }
            });
        }

        /// <summary>
        /// This will Scroll to the posisition of the Text Box
        /// </summary>
        /// <param name="offset"></param>
        public void ScrollToTextBox(int offset)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // The offset is passed as the x coordinate with y at 0, so the scroll is
                    // horizontal.
                    Control.ScrollTo(offset, 0);
                }
                catch
                {

                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
