using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Java.Interop;
using MvvmCross.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{

  [PushPresentation(typeof(MainViewModel), BackStackInclusive = false, Animated = true, WithToolbarTransition = true)]
  public class FoodCoachWebViewFragment : BaseFragment<FoodCoachWebViewViewModel>
  {
     /// <summary>
     /// Public because FoodCoachWebViewClient reads it directly.
     /// </summary>
     public WebView _webView;
     protected override int FragmentId => Resource.Layout.food_coach_webview;
     public bool ShowsBackButton => true;
     private string _url;
     public string Url
     {
        get { return _url; }
        set
        {
           // Every new URL from the binding triggers a full clear and reload.
           _url = value;
           SetWebViewUrl(value);
        }
     }

     private void RemoveAllCookies()
     {
        // The Lollipop check picks the async API over the older one.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
        {
           CookieManager.Instance.RemoveAllCookies(null);
        }
        else
        {
           CookieManager.Instance.RemoveAllCookie();
        }
     }
     private async void SetWebViewUrl(string value)
     {
        // Before the view exists there is nothing to clear, so only the load below runs.
        if (_webView != null)
        {
           //clear webview data
           WebStorage.Instance.DeleteAllData();
           //clear cookies
           RemoveAllCookies();
           //clear cache
           _webView.ClearCache(true);
           _webView.ClearHistory();
           // Clearing runs async; the short wait lets it finish so the cookies set below survive.
           await System.Threading.Tasks.Task.Delay(50); // lets wait for everything to get cleared 

        }

        // A null or empty URL only clears; the page is not loaded.
        if (!string.IsNullOrEmpty(value))
        {
           ViewModel.IsBusy = true;
           // Get all the cookies from the viewmodel and add them headers to feed into the webview request. 
           Dictionary<string, string> header = new Dictionary<string, string>();
           var cookieDictionary = ViewModel.CookieDictionary;
           var uri = new Uri(value);
           var host = uri.GetLeftPart(UriPartial.Authority);
           foreach (var Cookie in cookieDictionary)
              CookieManager.Instance.SetCookie(host, Cookie.Key + "=" + Cookie.Value);

           // The same cookies also go in a Cookie header, e.g. "a=1; b=2", so the first request
           // carries them before the cookie store applies.
           var cookie = string.Join("; ", cookieDictionary.Select(c => c.Key + "=" + c.Value));

           header.Add("Cookie", cookie);


           // Load the food coach url with all our gathered cookies 
           _webView.LoadUrl(ViewModel.FoodCoachUrl, header);
        }
     }

     public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
     {

        // webview setup
        View view = base.OnCreateView(inflater, container, savedInstanceState);
        _webView = view.FindViewById<WebView>(Resource.Id.webView);
        //cookies settings from webview docs
        CookieManager.Instance.SetAcceptCookie(true);
        // Must run after the WebView is found, since third-party cookies are set per view.
        CookieManager.Instance.SetAcceptThirdPartyCookies(_webView, true); //3rd party cookies need to be enabled

        _webView.SetWebViewClient(new FoodCoachWebViewClient(this)); // FoodCoach client is created below to handle food coach specific tasks/navigation

        _webView.SetWebChromeClient(new FoodCoachChromeClient()); // client handles all for food coach

        _webView.Settings.SetAppCacheEnabled(false); // DISABLED
        _webView.Settings.CacheMode = CacheModes.NoCache; // NO CACHE

        _webView.Settings.LoadWithOverviewMode = true; // lets webview respect the meta tag in the html body  for scaling etc.
        _webView.Settings.UseWideViewPort = true; // less zoomed out 
        _webView.Settings.JavaScriptEnabled = true; // we are making everything in the JS javascript
        _webView.Settings.DatabaseEnabled = true; // We are storing Food Coach specific data in the webview local storage 
        _webView.Settings.DomStorageEnabled = true;
        _webView.Settings.JavaScriptCanOpenWindowsAutomatically = true; // may cause less blank screen issues
        _webView.Settings.SetGeolocationEnabled(true); // we need geolocation to determine if the user is "in store" or not 
        _webView.Settings.SetSupportZoom(false); // zoom on the webview causes scaling issues that cannot be fixed. Only pinch to zoom gesture supported. 


        _webView.ScrollbarFadingEnabled = false; // keep scrollbars from fading out
        _webView.ScrollBarFadeDuration = 0;

        //create interfact to communicate between native and JS
        _webView.AddJavascriptInterface(new FoodCoachJsInterface(this), "SolvonixMobileApp");

        // Bound last so the URL setter runs with the WebView and its clients in place.
        this.CreateBinding(this).For(p => p.Url).To<FoodCoachWebViewViewModel>(vm => vm.FoodCoachUrl).Apply();

        return view;
     }

     public void ReloadWebView()
     {
        Activity?.RunOnUiThread(() =>
        {
           try
           {
              _webView?.Reload();
              // Content height may still be the old page's here; OnPageFinished resizes again.
              _webView?.SetMinimumHeight(_webView.ContentHeight);
           }
           catch
           {
           }
        });
     }

     public void ResizeWebView()
     {
        Activity?.RunOnUiThread(() =>
        {
           try
           {
              var size = _webView?.ContentHeight ?? 0;
              _webView?.SetMinimumHeight(size);
           }
           catch
           {
           }
        });
     }

     public void ShowLoadingIndicator()
     {
        ViewModel.IsBusy = true;
     }

     public void HideLoadingIndicator()
     {
        // May run after the fragment is torn down, so a missing view model is skipped.
        if (ViewModel == null)
           return;

        ViewModel.IsBusy = false;
     }
  }


  public class FoodCoachChromeClient : WebChromeClient
  {
     public FoodCoachChromeClient() : base() { }

     public override void OnProgressChanged(WebView view, int newProgress)
     {
        base.OnProgressChanged(view, newProgress);
        // Once loading is complete the page is scrolled back to the top.
        if (view.Progress == 100)
        {
           view.ScrollTo(0, 0);
        }
     }
  }

  public class FoodCoachWebViewClient : WebViewClient
  {
     FoodCoachWebViewFragment _frag;

     public FoodCoachWebViewClient(FoodCoachWebViewFragment frag) : base()
     {
        _frag = frag;
     }

     public override void OnPageFinished(WebView view, string url)
     {
        base.OnPageFinished(view, url);
        // get the color as a system.drawing color block. 
        int intColor = AndroidX.Core.Content.ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.solvonix_burgandy_dark);
        var color = System.Drawing.Color.FromArgb(intColor);
        // Set the background color of the page to avoid flash of white
        var jsCommand = "document.body.style.backgroundColor='#" + string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B).ToLower() + "';";
        _frag._webView.EvaluateJavascript(jsCommand, null);
        _frag.HideLoadingIndicator();

        // Checks the URL text, not the page markup, so in practice it resizes on nearly every
        // load.
        if (url != null && !url.Contains("</body>"))
        {
           _frag.ResizeWebView();
        }
     }
     public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
     {

        // Host and URL are lowercased, so every match below ignores case.
        var host = request.Url?.Host?.ToLower() ?? "";
        string rawUrl = request.Url?.ToString() ?? "";
        string url = rawUrl.ToLower();
        // Store links do not leave the WebView; the page reloads in place.
        if (url.Contains("stores.solvonix.com"))
        {
           _frag.ReloadWebView();

           return true;
        }
        else if (url.StartsWith("tel:"))
        {
           // Call the store if a user clicks the call button
           _frag.ViewModel.CallStore(url.Replace("tel:", ""));
           return true;
        }
        else if (host.Contains("solvonix.com") && !host.Contains("foodcoach"))
        {
           // Web data in local storage is saved to the app before handing navigation to native
           // screens.
           _frag._webView.EvaluateJavascript(@"SolvonixMobileApp.StoreFoodCoachData(window.localStorage.getItem('foodcoach_user_data_mobile'));", null);

           if (url.Contains("logonform"))
              _frag.ViewModel.UserLoginRedirect();
           else if (url.Contains("/addtocart"))
              _frag.ViewModel.UpdateCart();
           else
              _frag.ViewModel.OpenUrl(rawUrl);
           return true;
        }
        // Confirmation pages load in the WebView; they are tracked and scrolled to the top.
        if (url.Contains("/confirmation")) // adding a checkout bread crumb to indicate the user has entered the food coach checkout flow.
        {
           _frag.ViewModel.TrackingService.PostTrackingEvent("foodcoach-tracking");

           _frag.Activity?.RunOnUiThread(() =>
           {
              try
              {
                 // force the view to the top of the page
                 view.ScrollTo(0, 0);
              }
              catch
              {
              }
           });
        }

        return base.ShouldOverrideUrlLoading(view, request);
     }

     public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
     {
        // Runs on a background thread, not the UI thread.
        string URL = request?.Url?.ToString().ToLower() ?? string.Empty;
        if (URL.Contains("/addtocart"))
        {
           // Show a loading indicator when navigating to the cart add request. 
           _frag.ViewModel.IsBusy = true;
        }
        // Both branches give the default load, so this check does not block any request.
        if (HandleFoodCoachLeaveResponse(request))
        {
           return null;
        }
        return base.ShouldInterceptRequest(view, request);
     }

     protected bool HandleFoodCoachLeaveResponse(IWebResourceRequest request)
     {
        var host = request.Url?.ToString().ToLower() ?? "";
        // The plain "solvonix.com" match also covers the stores host.
        if (host.Contains("stores.solvonix.com") || host.StartsWith("tel:") || host.Contains("solvonix.com"))
        {
           return true;
        }
        return false;
     }
  }

  /// <summary>
  /// Exposed to page scripts as "SolvonixMobileApp"; only Export/JavascriptInterface methods can be
  /// called.
  /// </summary>
  public class FoodCoachJsInterface : Java.Lang.Object
  {
     #region Constructors

     FoodCoachWebViewFragment _fragment;

     public FoodCoachJsInterface(FoodCoachWebViewFragment fragment)
     {
        _fragment = fragment;
     }

     #endregion

     #region JS Interface Methods

     // Interface Methods

     [Export]
     [Android.Webkit.JavascriptInterface]
     public void StoreFoodCoachData(Java.Lang.String data)
     {
        var storageValue = string.Empty;
        // Returns a missing local-storage item as null; it is stored as an empty string.
        if (data != null)
        {
           storageValue = data.ToString();
        }
        // Ensure the invocation from the native context is on the main thread.
        _fragment.Activity.RunOnUiThread(() =>
        {
           // invoke the viewmodel storage method. 
           _fragment.ViewModel.StoreFoodCoachData(storageValue);
        });
     }
     #endregion
  }

}
