/*
 * Shows a grooming-appointments web page inside a Xamarin.Forms web view on Android and turns what
 * happens in the page into app actions. When the element's GroomingAppointmentsUrl changes, the
 * renderer clears all web storage and cookies, fetches a grooming token and loads the address with
 * the token's cookies. Two client objects report back to the renderer. The chrome client reads the
 * page's console text to show or hide the loading indicator and to resize the view. The web view
 * client hides the indicator when a page finishes and turns matching links into messenger messages
 * or phone calls. The loading indicator is the element's IsBusy flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Graphics;
using System.Net;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Runtime;

using System.ComponentModel;

using MvvmCross;
using System.Net.Http;
using Android.Content;
using System.Linq;
using System.Collections.Concurrent;
using static Android.Views.ViewGroup;

namespace Solvonix.Droid
{
    /// <summary>
    /// The rendered element must be an OnlineGroomingAppointmentsWebView, because OnElementChanged
    /// and OnElementPropertyChanged cast to that type without checking.
    /// </summary>
    public class OnlineGroomingAppointmentsWebViewRenderer : Xamarin.Forms.Platform.Android.WebViewRenderer
    {
        private global::Android.Content.Context _context;
        protected readonly Solvonix.Core.IPlatformService PlatformService;
        private MvvmCross.Plugin.Messenger.IMvxMessenger _messenger;

        /// <summary>
        /// Set in OnElementChanged. While it is null, ShowLoadingIndicator and HideLoadingIndicator
        /// do nothing.
        /// </summary>
        private Solvonix.Core.OnlineGroomingAppointmentsWebView _webView;
        private DataObjects.WCSGroomingToken _groomingToken;
        private string _url;
        /// <summary>
        /// The setter starts SetWebViewUrl without awaiting it, so it returns before clearing,
        /// token fetch or loading have happened.
        /// </summary>
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                this.SetWebViewUrl(value);
            }
        }

        /// <summary>
        /// ConfigureCookies replaces this on every load, so after the first load it is an empty
        /// dictionary rather than null when no token cookies exist.
        /// </summary>
        public Dictionary<string, string> CookieDictionary { get; private set; }

        public bool IsBusy
        {
            get;
            set;
        }

        /// <summary>
        /// Both services come from the MvvmCross IoC container, so they must be registered before
        /// Forms creates this renderer.
        /// </summary>
        public OnlineGroomingAppointmentsWebViewRenderer(global::Android.Content.Context context) : base(context)
        {
            _context = context;

            if (PlatformService == null)
            {
                PlatformService = Mvx.IoCProvider.Resolve<Core.IPlatformService>();
            }

            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>();
            }
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                _webView = (Core.OnlineGroomingAppointmentsWebView)e.NewElement;

                // Third-party cookies are accepted on this particular WebView, so cookies that the
                // page sets for other hosts are kept.
                global::Android.Webkit.CookieManager.Instance.SetAcceptThirdPartyCookies(this.Control, true);
                Control?.SetWebViewClient(new OnlineGroomingAppointmentsWebViewRendererClient(this));
                Control?.SetWebChromeClient(new OnlineGroomingAppointmentsWebViewRendererChromeClient(this));
                Control?.Settings.SetAppCacheEnabled(false);
                // NoCache here, together with ClearCache in SetWebViewUrl, makes each load fetch
                // from the network instead of reusing earlier responses.
                Control.Settings.CacheMode = global::Android.Webkit.CacheModes.NoCache;
                Control.Settings.LoadWithOverviewMode = true;
                Control.Settings.UseWideViewPort = true;
                Control.Settings.JavaScriptEnabled = true;
                Control.Settings.DatabaseEnabled = true;
                Control.Settings.DomStorageEnabled = true;
                Control.Settings.JavaScriptCanOpenWindowsAutomatically = true;

                Control?.Settings.SetGeolocationEnabled(true);

                Control?.Settings.SetSupportZoom(false);

                // Without this, we get a weird scrollbar when navigating between pages
                this.Control.ScrollbarFadingEnabled = false;
                this.Control.ScrollBarFadeDuration = 0;
                Control.Settings.SetGeolocationEnabled(false);
            }
        }

        /// <summary>
        /// Only two property names are handled. A GroomingAppointmentsUrl change triggers a full
        /// reload through the Url setter, and IsBusy is copied onto the renderer.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (sender == null) return;

            var webView = (Core.OnlineGroomingAppointmentsWebView)sender;
            if (e.PropertyName == "GroomingAppointmentsUrl")
            {
                this.Url = webView.GroomingAppointmentsUrl;
            }
            if (e.PropertyName == "IsBusy")
            {
                this.IsBusy = webView.IsBusy;
            }
        }

        /// <summary>
        /// Runs fire-and-forget from the Url setter. Storage, cookies, cache and history are wiped
        /// only once an element is attached. Then a token is fetched, CookieDictionary is rebuilt,
        /// and the address is loaded with the cookies in two places: the CookieManager and a Cookie
        /// request header.
        /// </summary>
        private async void SetWebViewUrl(string value)
        {
            if (_webView != null)
            {
                global::Android.Webkit.WebStorage.Instance.DeleteAllData();
                this.RemoveAllCookies();
                Control.ClearCache(true);
                Control.ClearHistory();
                // The pause sits between wiping the old cookies and setting the new ones further
                // down.
                await Task.Delay(50);
            }
            try
            {
                _groomingToken = await Mvx.IoCProvider.Resolve<Core.IAccountService>().GetGroomingTokenAsync();
            }
            catch (Exception)
            {
                // A failed token fetch does not stop the load. ConfigureCookies then produces an
                // empty dictionary and the page opens without cookies.
                _groomingToken = null;
            }


            ConfigureCookies(_groomingToken);

            if (!string.IsNullOrEmpty(value))
            {
                // The indicator goes on before loading. OnPageFinished or a console wake or error
                // message later turns it off through HideLoadingIndicator.
                _webView.IsBusy = true;
                var headers = new Dictionary<string, string>();
                var cookieDictionary = this.CookieDictionary;

                var uri = new Uri(value);
                string webUrl = uri.GetLeftPart(UriPartial.Authority);

                // Set cookies directly
                if (cookieDictionary != null)
                {
                    foreach (var cookie in cookieDictionary)
                    {
                        global::Android.Webkit.CookieManager.Instance.SetCookie(webUrl, $"{cookie.Key}={cookie.Value}");
                    }
                }

                if (cookieDictionary != null)
                {
                    // Create a single "Cookie" header
                    string cookieHeader = string.Join("; ", cookieDictionary.Select(c => $"{c.Key}={c.Value}"));
                    headers.Add("Cookie", cookieHeader);
                }
                try
                {
                    // this.Url equals value unless Url was set again during the awaits above. In
                    // that case the newer address is loaded with the cookies fetched here.
                    this.Control?.LoadUrl(this.Url, headers);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The old dictionary is discarded first, so no cookie from an earlier token carries over.
        /// Dictionary.Add throws if the token holds two cookies with the same name.
        /// </summary>
        private void ConfigureCookies(DataObjects.WCSGroomingToken token)
        {
            CookieDictionary = new Dictionary<string, string>();
            
            if (token?.Cookies == null) return;
            
            foreach (var cookie in token.Cookies)
            {
                CookieDictionary.Add(cookie.Name, cookie.Value);
            }
        }

        private void RemoveAllCookies()
        {
            // RemoveAllCookies(callback) exists only from Lollipop onward, and older versions fall
            // back to RemoveAllCookie. Because the callback is null, nothing waits for the removal
            // to finish.
            if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.Lollipop)
            {
                global::Android.Webkit.CookieManager.Instance.RemoveAllCookies(null);
            }
            else
            {
                global::Android.Webkit.CookieManager.Instance.RemoveAllCookie();
            }
        }
        /// <summary>
        /// Both steps run on the main thread. ContentHeight is read right after Reload is
        /// requested, so it reflects the content present at that moment.
        /// </summary>
        public void ReloadWebView()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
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
        public void ResizeWebView()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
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
        /// The resize and the scroll to top are posted to the main thread. IsBusy, however, is
        /// cleared at once on the calling thread, before the posted work runs.
        /// </summary>
        public void HandleConfirmation()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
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
        }

        public void ShowLoadingIndicator()
        {
            if (_webView != null)
            {
                _webView.IsBusy = true;
            }
        }

        /// <summary>
        /// The resize happens only while busy. Repeated hide signals, such as a page finish
        /// followed by a console wake message, therefore resize only once per busy period.
        /// </summary>
        public void HideLoadingIndicator()
        {
            if (_webView == null) return;
            if (_webView.IsBusy)
            {
                ResizeWebView();
            }

            _webView.IsBusy = false;
        }

        /// <summary>
        /// The returned call task is not awaited.
        /// </summary>
        public void CallStore(string phoneNumber)
        {
            PlatformService.CallPhoneNumberAsync(phoneNumber, null);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Treats the page's console output as a signal channel for the loading indicator and the
    /// confirmation step.
    /// </summary>
    public class OnlineGroomingAppointmentsWebViewRendererChromeClient : global::Android.Webkit.WebChromeClient
    {
        private MvvmCross.Plugin.Messenger.IMvxMessenger _messenger;

        private OnlineGroomingAppointmentsWebViewRenderer _renderer;
        public OnlineGroomingAppointmentsWebViewRendererChromeClient(OnlineGroomingAppointmentsWebViewRenderer renderer) : base()
        {
            _renderer = renderer;
            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>();
            }
        }
        public override void OnGeolocationPermissionsHidePrompt()
        {
            base.OnGeolocationPermissionsHidePrompt();
        }
        public override void OnProgressChanged(global::Android.Webkit.WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
        }

        public override bool OnConsoleMessage(global::Android.Webkit.ConsoleMessage consoleMessage)
        {
            // Matching is a case-insensitive substring test checked in order, so only the first
            // matching branch runs. For example, "Send Sleep after error" shows the indicator and
            // never reaches the hide branch. Every message is still passed to the base class.
            var messageLower = consoleMessage.Message()?.ToLower();
            if (!string.IsNullOrEmpty(messageLower))
            {
                if (messageLower.Contains("send sleep"))
                {
                    _renderer.ShowLoadingIndicator();
                }
                else if (messageLower.Contains("scroll") && messageLower.Contains("confirmation"))
                {
                    _renderer.HandleConfirmation();
                }
                else if (messageLower.Contains("send wake") || messageLower.Contains("error"))
                {
                    _renderer.HideLoadingIndicator();
                }
            }

            return base.OnConsoleMessage(consoleMessage);
        }
    }

    public class OnlineGroomingAppointmentsWebViewRendererClient : global::Android.Webkit.WebViewClient
    {
        private OnlineGroomingAppointmentsWebViewRenderer _renderer;
        private MvvmCross.Plugin.Messenger.IMvxMessenger _messenger;
        public OnlineGroomingAppointmentsWebViewRendererClient(OnlineGroomingAppointmentsWebViewRenderer renderer) : base()
        {
            _renderer = renderer;
            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<MvvmCross.Plugin.Messenger.IMvxMessenger>();
            }
        }

        /// <summary>
        /// Every finished page turns the loading indicator off, whichever way it was turned on.
        /// </summary>
        public override void OnPageFinished(global::Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _renderer.HideLoadingIndicator();
        }
        public override bool ShouldOverrideUrlLoading(global::Android.Webkit.WebView view, global::Android.Webkit.IWebResourceRequest request)
        {
            // Any link on a solvonix.com host is kept out of the web view. Only some of these are
            // turned into app navigation messages, and the rest are simply dropped.
            var hostname = request?.Url?.Host?.ToString().ToLower() ?? "";
            var urlString = request?.Url?.ToString().ToLower() ?? "";

            if (hostname.Contains("solvonix.com"))
            {
                // A book-view link without the rebook marker publishes the plain navigation
                // message. With the marker, the URL in its original letter case is passed on as
                // TargetUrl.
                if (urlString.Contains("petcoservicesbookgroomingview") && !urlString.Contains("rebook_from_appointment"))
                {
                    _messenger?.Publish(new Core.NavigateToGroomingWebViewMessage(this));
                }
                else if (urlString.Contains("petcoservicesbookgroomingview") && urlString.Contains("rebook_from_appointment"))
                {
                    _messenger?.Publish(new Core.RebookfromGroomingAppointmentMessage(this, new Core.GroomingViewModelParameter { TargetUrl = request?.Url?.ToString(), IsFromNewGroomingAppointmentPage = true}));
                }
                else if (urlString.Contains("scheduling"))
                {
                    // Of the scheduling links, only these three markers publish a reschedule
                    // message; other scheduling links are still kept out of the view.
                    if (urlString.Contains("available_days") || urlString.Contains("providers_for_store") || urlString.Contains("available_times"))
                    {
                        _messenger?.Publish(new Core.ReSchedulefromGroomingAppointmentMessage(this));
                    }
                }
                return true;
            }
            // The URL was lowercased above, and Replace removes every "tel:" occurrence. For
            // example, "tel:123" is dialed as "123".
            if (urlString.StartsWith("tel:"))
            {
                _renderer.CallStore(urlString.Replace("tel:", ""));
                return true;
            }
            return base.ShouldOverrideUrlLoading(view, request);
        }

        /// <summary>
        /// Runs for every resource the page requests, including scripts and images, not only for
        /// navigations. The cancel message can therefore be published by any request whose URL
        /// matches.
        /// </summary>
        public override global::Android.Webkit.WebResourceResponse ShouldInterceptRequest(global::Android.Webkit.WebView view, global::Android.Webkit.IWebResourceRequest request)
        {
            var result = HandleGroomingLeaveResponse(request);

            if(result == true)
            {
                return null;
            }

            return base.ShouldInterceptRequest(view, request);
        }

        protected bool HandleGroomingLeaveResponse(global::Android.Webkit.IWebResourceRequest request)
        {
            // Despite the variable name, this is the whole lowercased URL, so the markers below
            // may match anywhere in the path or query as well as in the host.
            var hostname = request.Url.ToString().ToLower();


            // Both words must occur somewhere in the URL. The message is published regardless of
            // the value returned below.
            if (hostname.Contains("scheduling") && hostname.Contains("cancel"))
            {
                _messenger?.Publish(new Core.CancelScheduledGroomingAppointmentMessage(this));
            }
            if (hostname.Contains("solvonix.com") || hostname.Contains("petcoservicesbookgroomingview") || hostname.Contains("rebook_from_appointment") || hostname.Contains("scheduling"))
            {
                return true;
            }

            return false;
        }
    }
}
