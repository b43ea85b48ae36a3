using System;
using Android.Content;
using Android.OS;
using Android.Webkit;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Solvonix.DataObjects;
using Solvonix.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Essentials;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using Android.Graphics;

[assembly: ExportRenderer(typeof(GroomingWebView), typeof(GroomingWebViewRenderer))]
namespace Solvonix.Droid
{
    /// <summary>
    /// https://stackoverflow.com/questions/36078749/android-webview-and-safe-browsing
    /// https://forums.xamarin.com/discussion/176459/how-to-start-a-webview-in-private-mode-equivalent-of-incognito-in-chrome
    /// </summary>
    public class GroomingWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Renderer that loads the grooming page with cookies from the account's grooming token. It
        /// also turns page signals into loading, resize, and messenger calls.
        /// </summary>
        private Context _context;
        protected readonly IPlatformService PlatformService;
        private IMvxMessenger _messenger;
        private GroomingWebView _webView;
        private string _url;
        private WCSGroomingToken _groomingToken;
        /// <summary>
        /// Setting Url always triggers a full reset and reload through SetWebViewUrl, even when the
        /// value is unchanged.
        /// </summary>
        public string Url { get => _url; set { _url = value; SetWebViewUrl(value); } }
        public Dictionary<string, string> CookieDictionary { get; private set; }
        public bool IsBusy { get; set; }

            /// <summary>
            /// Services come from MvvmCross IoC, so Mvx must be initialised before any
            /// GroomingWebView is rendered.
            /// </summary>
            public GroomingWebViewRenderer(Context context) : base(context)
        {
            _context = context;
            if (PlatformService is null)
                PlatformService = Mvx.IoCProvider.Resolve<IPlatformService>();
            if (_messenger is null)
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                this._webView = (GroomingWebView)e.NewElement;

                // allow 3rd party cookies to be used
                CookieManager.Instance.SetAcceptThirdPartyCookies(Control, true);

                // for WebViewClient
                // for adjusting progressbar
                Control?.SetWebViewClient(new GroomingWebViewRendererClient(this));

                // for js console messages and
                // for adjusting progress bar
                Control?.SetWebChromeClient(new GroomingWebViewRendererChromeClient(this));

                // No cache, so every load of the booking page goes to the network.
                Control?.Settings.SetAppCacheEnabled(false);
                Control.Settings.CacheMode = CacheModes.NoCache;

                Control.Settings.LoadWithOverviewMode = true;
                Control.Settings.UseWideViewPort = true;

                // For executing js
                Control.Settings.JavaScriptEnabled = true;

                // Block popup window
                Control?.Settings.SetSupportMultipleWindows(false);

                // The page's DOM storage and databases are wiped by SetWebViewUrl before each new
                // URL.
                Control.Settings.DatabaseEnabled = true;
                Control.Settings.DomStorageEnabled = true;

                Control.Settings.JavaScriptCanOpenWindowsAutomatically = true;

                Control?.Settings.SetGeolocationEnabled(true);

                Control?.Settings.SetSupportZoom(false);

                Control.ScrollbarFadingEnabled = false;
                Control.ScrollBarFadeDuration = 0;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (sender == null)
            {
                return;
            }
            var element = (GroomingWebView)sender;
            // These names must match the bindable property names on GroomingWebView. A mismatch
            // means the change is ignored silently.
            if (e.PropertyName == "GroomingUrl")
            {
                Url = element.GroomingUrl;
            }
            if (e.PropertyName == "IsBusy")
            {
                IsBusy = element.IsBusy;
            }
        }

        /// <summary>
        /// Order matters. Storage, cookies, cache, and history are cleared first, then the token is
        /// fetched and cookies are applied. Clearing afterwards would wipe the new session.
        /// </summary>
        private async void SetWebViewUrl(string value)
        {
            if (_webView != null)
            {
                WebStorage.Instance.DeleteAllData();
                RemoveAllCookies();
                Control.ClearCache(true);
                Control.ClearHistory();

                //Ensure all cookies are cleared before updating the urls request cookie
                //I found the cookies on the android did not update correctly when immediately changed
                //I added a delay to ensure they synchronize
                await Task.Delay(50);
            }

            try
            {
                //Reset the webview to ensure the grooming appointments are started brand new
                _groomingToken = await Mvx.IoCProvider.Resolve<IAccountService>().GetGroomingTokenAsync();
            }
            catch (Exception)
            {
                // If the token fetch fails, the page still loads but with no session cookies.
                _groomingToken = null;
            }

            //Add cookies to the webview browser
            ConfigureCookies(_groomingToken);

            // An empty URL still clears everything and fetches a token, but loads nothing.
            if (!string.IsNullOrEmpty(value))
            {
                _webView.IsBusy = true;
                var headers = new Dictionary<string, string>();
                var cookies = CookieDictionary;

                // A URL that is not absolute closes the grooming screen instead of loading.
                if (!Uri.TryCreate(value, UriKind.Absolute, out var uri))
                {
                    _messenger?.Publish(new GroomingAppointmentCloseMessage(this));
                    return;
                }
                string baseUrl = uri.GetLeftPart(UriPartial.Authority);

                if (cookies is not null)
                {
                    //Tried applying the cookies via the CookieManager - this works
                    foreach (var cookie in cookies)
                    {
                        // Each cookie is stored for the page's origin and also sent in one header
                        // as "a=1; b=2".
                        CookieManager.Instance.SetCookie(baseUrl, $"{cookie.Key}={cookie.Value}");
                    }

                    //Tried joining all the cookies into a single cookie header - passing 1 header works
                    string strHeaderCookies =  string.Join("; ", cookies.Select(c => $"{c.Key}={c.Value}"));

                    //Sets the request header Cookie
                    headers.Add("Cookie", strHeaderCookies);
                }

                //Loads the url and passes in the request cookie header
                try
                {
                    // Loads Url, which holds the same value as the argument when reached through
                    // the Url setter.
                    Control?.LoadUrl(Url, headers);
                }
                catch (UriFormatException)
                {
                    _messenger?.Publish(new GroomingAppointmentCloseMessage(this));
                }
            }
        }

        /// <summary>
        /// Build/solidify the cookies to inject into the webview
        /// </summary>
        /// <returns></returns>
        private void ConfigureCookies(WCSGroomingToken token)
        {
            // A new dictionary every time, so cookies from an earlier token never carry over.
            CookieDictionary = new Dictionary<string, string>();

            if (token?.Cookies is null)
            {
                return;
            }

            foreach (WCSAuthCookie cookie in token.Cookies)
            {
                // Cookie names must be unique. Dictionary.Add throws on a repeated name.
                CookieDictionary.Add(cookie.Name, cookie.Value);
            }
        }

        /// <summary>
        /// Clears all session cookies that are currently stored.
        /// </summary>
        private void RemoveAllCookies()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // On API 21 and above, removal is asynchronous and has no callback.
                CookieManager.Instance.RemoveAllCookies(null);
                return;
            }
            CookieManager.Instance.RemoveAllCookie();
        }

        /// <summary>
        /// Reload the webview
        /// </summary>
        public void ReloadWebView()
        {
            // Posted to the main thread because the WebView clients call in from their own
            // callbacks. Any failure is swallowed.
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
        /// Invoked when the height of the webview should increase or decrease
        /// </summary>
        public void ResizeWebView()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    Control?.SetMinimumHeight(Control.ContentHeight);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// When scheduling a grooming appointment - this is called when the 
        /// confirmation page appears
        /// </summary>
        public void HandleConfirmation()
        {
            // Only the resize and scroll wait for the main thread. IsBusy is cleared and the
            // confirmation message is sent right away, possibly before they run.
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    Control?.SetMinimumHeight(Control.ContentHeight);
                    Control?.ScrollTo(0, 0);
                }
                catch
                {
                }
            });

            _webView.IsBusy = false;
            _messenger?.Publish(new GroomingAppointmentConfirmedMessage(this));
        }

        /// <summary>
        /// Initiates a Call to the given store number
        /// </summary>
        /// <param name="phoneNumber"></param>
        public void CallStore(string phoneNumber)
        {
            // The returned task is not awaited, so this call does not wait for the dial.
            PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        /// <summary>
        /// Fires an action to open a url, but specifically inside the browser.
        /// </summary>
        /// <param name="url"></param>
        public void OpenUrl(string url)
        {
            _messenger?.Publish(new GroomingAppointmentOpenUrlMessage(this, url));
        }

        /// <summary>
        /// Shows the loading indicator
        /// </summary>
        public void ShowLoadingIndicator()
        {
            if (_webView != null)
            {
                _webView.IsBusy = true;
            }
        }

        /// <summary>
        /// Hides the loading indicator
        /// </summary>
        public void HideLoadingIndicator()
        {
            if (_webView == null)
            {
                return;
            }

            // Resizes only on the change from busy to idle. Repeated hides, such as page-finished
            // followed by "send wake", resize once.
            if (_webView.IsBusy)
            {
                ResizeWebView();
            }

            _webView.IsBusy = false;
        }

        /// <summary>
        /// Closes gracefully, without a retry event
        /// </summary>
        public void CloseGracefully()
        {
            _messenger?.Publish(new GroomingAppointmentCloseGracefullyMessage(this));
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
