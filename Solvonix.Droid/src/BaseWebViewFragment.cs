/*
 * Hosts a SuspendableWebView whose Url is bound to the view model. Setting Url marks the view
 * model busy, copies the user's cookies into CookieManager and into a Cookie header, then loads
 * the page. AppWebViewClient clears the busy flag through HideLoadingIndicator when a page
 * finishes. It hands tel: links to the view model's CallStore and lets the view model take over
 * other navigation, giving it scroll-to-top and reload callbacks. WebViewChromeClient scrolls to
 * the top once progress reaches 100.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using MvvmCross.Binding.BindingContext;
using Solvonix.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Droid
{
    public abstract class BaseWebViewFragment<TViewModel> : BaseFragment<TViewModel>
        where TViewModel : BaseViewModel, IWebViewViewModel
    {
        private SuspendableWebView _webView;

        public bool ShowsBackButton => true;

        private string _url;
        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                SetWebViewUrl(value);
            }
        }

        /// <summary>
        /// A null or empty value returns before IsBusy is set, so no load starts and the busy flag
        /// is unchanged.
        /// </summary>
        private void SetWebViewUrl(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            ViewModel.IsBusy = true;

            var headers = new Dictionary<string, string>();
            var cookies = ViewModel.GetUserCookies();
            // A null or empty cookie set skips CookieManager and sends an empty header dictionary.
            // A relative value makes new Uri throw UriFormatException.
            if (cookies?.Count > 0)
            {
                Uri uri = new Uri(value);
                // GetLeftPart(UriPartial.Authority) keeps the scheme, host and any non-default
                // port and drops the path and query, so cookies are stored for the whole site.
                var url = uri.GetLeftPart(UriPartial.Authority);

                foreach (var cookie in cookies)
                {
                    CookieManager.Instance.SetCookie(url, cookie.Key + "=" + cookie.Value);
                }
                // Joins the pairs as a header value: cookies a=1 and b=2 give "a=1; b=2".
                var formattedCookie = string.Join("; ", cookies.Select(c => c.Key + "=" + c.Value));
                headers.Add("Cookie", formattedCookie);
            }
            _webView.LoadUrl(ViewModel.Url, headers);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            _webView = v.FindViewById<SuspendableWebView>(Resource.Id.webview);
            // Third-party cookies are allowed for this web view only.
            CookieManager.Instance.SetAcceptCookie(true);
            CookieManager.Instance.SetAcceptThirdPartyCookies(_webView, true);
            // The client captures the view model as it is now and calls back into this fragment
            // for loading, scrolling and reload.
            _webView.SetWebViewClient(new AppWebViewClient<TViewModel>(ViewModel, this));
            _webView.SetWebChromeClient(new WebViewChromeClient());
            // Caching is turned off, so each load goes to the network.
            _webView.Settings.SetAppCacheEnabled(false);
            _webView.Settings.CacheMode = CacheModes.NoCache;
            _webView.Settings.LoadWithOverviewMode = true;
            _webView.Settings.UseWideViewPort = true;
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            _webView.Settings.SetGeolocationEnabled(true);
            _webView.Settings.SetSupportZoom(false);
            _webView.ScrollbarFadingEnabled = false;
            _webView.ScrollBarFadeDuration = 0;

            // Applied after the web view is found and configured, so a Url pushed by the binding
            // can load at once.
            this.CreateBinding().For(p => p.Url).To<TViewModel>(vm => vm.Url).Apply();
            return v;
        }

        /// <summary>
        /// Runs on the UI thread when the fragment has an activity. Exceptions inside are caught
        /// and ignored.
        /// </summary>
        public void ReloadWebView()
        {
            (Activity as Android.App.Activity)?.RunOnUiThread(() =>
            {
                try
                {
                    _webView?.Reload();
                    ((View)_webView)?.SetMinimumHeight(_webView.ContentHeight);
                }
                catch
                {
                }
            });
        }

        public void ScrollToTop()
        {
            (Activity as Android.App.Activity)?.RunOnUiThread(() =>
            {
                try
                {
                    ((View)_webView)?.ScrollTo(0, 0);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// The web view is resized only if a load was still marked busy, so repeated page-finished
        /// calls after the first do nothing but keep IsBusy false.
        /// </summary>
        public void HideLoadingIndicator()
        {
            if (ViewModel == null)
                return;

            if (ViewModel.IsBusy)
            {
                ResizeWebView();
            }
            ViewModel.IsBusy = false;
        }

        /// <summary>
        /// Sets the view's minimum height to the web content height on the UI thread; failures are
        /// ignored.
        /// </summary>
        public void ResizeWebView()
        {
            (Activity as Android.App.Activity)?.RunOnUiThread(() =>
            {
                try
                {
                    ((View)_webView)?.SetMinimumHeight(_webView.ContentHeight);
                }
                catch
                {
                }
            });
        }
    }

    public class WebViewChromeClient : WebChromeClient
    {
        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
            // Checks the view's own Progress rather than newProgress.
            if (view.Progress == 100)
            {
                // only scroll to top when all of the content is loaded
                view.ScrollTo(0, 0);
            }
        }
    }

    public class AppWebViewClient<TViewModel> : WebViewClient
        where TViewModel : BaseViewModel, IWebViewViewModel
    {
        private readonly TViewModel _viewModel;
        private readonly BaseWebViewFragment<TViewModel> _frag;

        public AppWebViewClient(TViewModel vm, BaseWebViewFragment<TViewModel> frag)
        {
            this._viewModel = vm;
            this._frag = frag;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            _frag.HideLoadingIndicator();
        }

        /// <summary>
        /// Returning true stops the WebView from loading the URL itself.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var host = request.Url?.Host ?? "";
            var url = request.Url?.ToString() ?? "";
            if (url.StartsWith("tel:"))
            {
                // Strips the scheme before handing over the number, so "tel:123" becomes "123".
                _viewModel.CallStore(url.Replace("tel:", ""));
                return true;
            }
            // The view model gets the full URL, its host (empty when absent) and the fragment's
            // scroll and reload actions. A true result consumes the navigation.
            if (_viewModel.DoCustomNavigation(url, host, _frag.ScrollToTop, _frag.ReloadWebView))
            {
                return true;
            }
            return base.ShouldOverrideUrlLoading(view, request);
        }
    }
}
