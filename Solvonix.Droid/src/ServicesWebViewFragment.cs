/*
 * Hosts the services WebView and wires it up in OnCreateView according to the view model. Wag
 * services get WagWebViewClient, ServicesWebChromeClient and JSInterface; any other service gets
 * TrainingWebViewClient. Url is bound to the view model's ServiceUrl, so each new URL runs
 * SetWebViewUrl. That method wipes web storage, cookies, cache and history, then loads the page,
 * adding site cookies for Training. The public _webView and _containerLayout fields and the
 * handler methods are how the clients and JSInterface reach back into this screen. OnResume
 * repeats the wipe when the user is no longer logged in.
 */
namespace Solvonix.Droid
{
    using Android.App;
    using Android.Content;
    using Android.Net;
    using Android.OS;
    using Android.Util;
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;
    using AndroidX.AppCompat.App;
    using AndroidX.Fragment.App;
    using Java.Lang;
    using MvvmCross.Base;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Commands;
    using MvvmCross.Platforms.Android;
    using MvvmCross.Platforms.Android.Views;
    using MvvmCross.ViewModels;
    using Newtonsoft.Json;
    using Solvonix.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;

    [PushPresentation(typeof(MainViewModel))]
    public class ServicesWebViewFragment : BaseFragment<ServicesWebViewViewModel>
    {
        /// <summary>
        /// Assigned in OnCreateView and null before it, which is why SetWebViewUrl checks it.
        /// </summary>
        public WebView _webView;
        public LinearLayout _containerLayout;
        protected override int FragmentId => Resource.Layout.l_services_webview;

        string _url;

        public bool ShowsBackButton => true;

        /// <summary>
        /// The setter runs on every binding update, including the first one from set.Apply, so each
        /// assignment reloads the page.
        /// </summary>
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                SetWebViewUrl(value);
            }
        }

        /// <summary>
        /// An async void method, so callers never wait for it. The clearing and placeholder load
        /// run first; the short delay gives the blank page time to load before the real URL
        /// replaces it.
        /// </summary>
        internal async void SetWebViewUrl(string value)
        {
            if (_webView != null)
            {
                WebStorage.Instance.DeleteAllData();
                RemoveAllCookies();

                _webView.ClearCache(true);
                _webView.ClearHistory();
                _webView.LoadData("<html style=\"min-height:1000px;\"><body></body></html>", "text/html; charset=UTF-8", null);
                await System.Threading.Tasks.Task.Delay(50);
            }

            // A null or empty URL stops here, leaving the cleared placeholder page.
            if (!string.IsNullOrEmpty(value))
            {
                Dictionary<string, string> headers = new Dictionary<string, string>();

                if (ViewModel.ServiceType == ServiceType.Training)
                {
                    Dictionary<string, string> cookies = ViewModel.GetTrainingSiteCookies();

                    var uri = new System.Uri(value);
                    var domain = uri.GetLeftPart(UriPartial.Authority);

                    foreach (var cookie in cookies)
                    {
                        CookieManager.Instance.SetCookie(domain, cookie.Key + "=" + cookie.Value);
                    }

                    // The same cookies are also sent on the first request. For example, {a:1, b:2}
                    // becomes "Cookie: a=1; b=2".
                    var cookieString = string.Join("; ", cookies.Select(c => c.Key + "=" + c.Value));

                    headers.Add("Cookie", cookieString);
                }

                // Cleared again by HideLoadingIndicator when a client reports that the page has
                // finished.
                ViewModel.IsBusy = true;
                _webView.LoadUrl(value, headers);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            _webView = view.FindViewById<WebView>(Resource.Id.webView);
            _containerLayout = view.FindViewById<LinearLayout>(Resource.Id.containerLayout);

            Android.Webkit.CookieManager.Instance.SetAcceptCookie(true);
            // The third-party cookie setting is per WebView, so it needs _webView to be found
            // first.
            Android.Webkit.CookieManager.Instance.SetAcceptThirdPartyCookies(_webView, true);

            if (ViewModel.IsWagService)
            {
                _webView.SetWebViewClient(new WagWebViewClient(this));
                _webView.SetWebChromeClient(new ServicesWebChromeClient(this));
            }
            else
            {
                _webView.SetWebViewClient(new TrainingWebViewClient(this));
            }

            _webView.Settings.SetAppCacheEnabled(false);
            _webView.Settings.CacheMode = CacheModes.NoCache;
            _webView.Settings.LoadWithOverviewMode = true;
            _webView.Settings.UseWideViewPort = true;
            _webView.Settings.JavaScriptEnabled = true;

            if (ViewModel.IsWagService)
            {
                // Page script reaches JSInterface.onMessage through a global object with this
                // name. Only Wag pages get it.
                _webView.AddJavascriptInterface(new JSInterface(this), "__solvonix_android_interface__");
            }

            _webView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            _webView.Settings.SetGeolocationEnabled(true);
            _webView.Settings.SetSupportZoom(false);

            _webView.Settings.DatabaseEnabled = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.ScrollbarFadingEnabled = true;
            _webView.ScrollBarFadeDuration = 0;

            // The binding is applied last, after the clients and settings are in place, because
            // applying it sets Url and starts a load.
            var set = this.CreateBindingSet<ServicesWebViewFragment, ServicesWebViewViewModel>();
            set.Bind(this).For(p => p.Url).To(vm => vm.ServiceUrl);
            set.Apply();

            return view;
        }

        public void OpenUrlExternally(string url)
        {
            ViewModel.OpenUrl(url);
        }

        /// <summary>
        /// Non-Training screens hide the action bar while they are shown, so it is restored when
        /// the screen pauses.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();

            if (ViewModel.ServiceType != ServiceType.Training)
            {
                (Activity as AppCompatActivity)?.SupportActionBar?.Show();
            }
        }

        public override async void OnResume()
        {
            base.OnResume();

            if (ViewModel.ServiceType != ServiceType.Training)
            {
                (Activity as AppCompatActivity)?.SupportActionBar?.Hide();
            }

            if (ViewModel == null)
            {
                return;
            }

            var isUserLoggedIn = await ViewModel.IsUserLoggedIn();

            // A logged-out user must not keep the previous session's storage, cookies or page
            // contents.
            if (!isUserLoggedIn)
            {
                WebStorage.Instance.DeleteAllData();
                RemoveAllCookies();

                _webView.ClearCache(true);
                _webView.ClearHistory();
                _webView.ClearView();
            }
        }

        private void RemoveAllCookies()
        {
            // Lollipop and later use the asynchronous RemoveAllCookies; here the null callback
            // means completion is not observed. Older versions use the synchronous
            // RemoveAllCookie.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
            {
                CookieManager.Instance.RemoveAllCookies(null);
            }
            else
            {
                CookieManager.Instance.RemoveAllCookie();
            }
        }

        #region Training Web View Message Handlers

        public void ShowLoadingIndicator()
        {
            // The web clients can call this after the view model is gone, so a missing view model
            // is ignored.
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.IsBusy = true;
        }

        public void HideLoadingIndicator()
        {
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.IsBusy = false;
        }

        public void CallStore(string phoneNumber)
        {
            ViewModel.CallStore(phoneNumber);
        }

        /// <summary>
        /// Takes the original-case URL. The intent is started on the UI thread, and the system
        /// picks an app for the sms: URI.
        /// </summary>
        public void sendSMS(string url)
        {
            Activity.RunOnUiThread(delegate
            {
                var intent = new Intent(Intent.ActionView);
                intent.SetData(Android.Net.Uri.Parse(url));
                Activity.StartActivity(intent);
            });
        }

        #endregion

        public override bool OnBackPressed()
        {
            // The view model is disposed before navigating to the services tab. Returning true
            // tells the caller the back press was handled.
            ViewModel.Dispose();
            ViewModel.NavigateToServicesTab();
            return true;
        }
    }

}
