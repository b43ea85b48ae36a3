/*
 * Runs after each membership page load and on each navigation or resource request. OnPageFinished
 * fetches the membership token and writes it into localStorage through LocalStorageDictionary,
 * which is rebuilt on every load. It then hides the loading indicator, resizes the view and
 * publishes WebViewLoaded. ShouldOverrideUrlLoading decides for each link whether to hand it to
 * native screens and block the WebView or to let it load, using the same host test as the
 * page-load path.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Android.Webkit;
using Java.Net;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Solvonix.DataObjects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Android.App.Application;

namespace Solvonix.Droid
{
    /// <summary>
    /// Page client for the membership WebView: hands the member's token to Solvonix pages and
    /// routes links to native screens through the messenger.
    /// </summary>
    public class MembershipWebViewRendererClient : WebViewClient
    {
        MembershipWebViewRenderer _renderer;
        protected readonly IPlatformService PlatformService;
        private IMvxMessenger _messenger;
        /// <summary>
        /// Rebuilt by ConfigureLocalStorage on every Solvonix page load; holds the key and value
        /// pairs to write into localStorage.
        /// </summary>
        Dictionary<string, string> LocalStorageDictionary { get; set; }

        public MembershipWebViewRendererClient(MembershipWebViewRenderer renderer)
        {
            _renderer = renderer;

            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            }
        }

        /// <summary>
        /// An async void override: for Solvonix pages, the indicator is hidden and WebViewLoaded is
        /// published only after the token fetch finishes.
        /// </summary>
        public override async void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);

            // A null url gives a null host, so no token is written.
            var pageHost = url != null ? Android.Net.Uri.Parse(url)?.Host : null;

            // The token goes only to pages whose host is solvonix.com or one of its subdomains.
            if (IsSolvonixHost(pageHost))
            {
                var token = await Mvx.IoCProvider.Resolve<IAccountService>().GetMembershipTokenAsync();

                ConfigureLocalStorage(token);

                //set local storage data
                foreach(KeyValuePair<string, string> keyValue in LocalStorageDictionary)
                {
                    // Backslashes are doubled before quotes are escaped, so the quote escapes are
                    // not doubled: a'b\c becomes a\'b\\c inside the single-quoted script string.
                    var value = keyValue.Value.Replace("\\", "\\\\").Replace("'", "\\'");
                    // The script's result is ignored, since no callback is passed.
                    _renderer.Control.EvaluateJavascript($"localStorage.setItem('{keyValue.Key}', '{value}')", null);
                }
            }

            _renderer.HideLoadingIndicator();

            // The resize is skipped only when the url text contains </body>.
            if (url != null && !url.Contains("</body>"))
            {
                _renderer.ResizeWebView();
            }

            _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.WebViewLoaded));
        }
        private static bool IsSolvonixHost(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }

            host = host.ToLowerInvariant();
            // A bare suffix check would also accept a host such as "evilsolvonix.com"; the leading
            // dot keeps the match to real subdomains.
            return host == "solvonix.com" || host.EndsWith(".solvonix.com");
        }

        void ConfigureLocalStorage(WCSMembershipToken token)
        {
            // A null token or token field stores an empty string, so the key is always written.
            LocalStorageDictionary = new Dictionary<string, string>()
            {
                { "membership_enc_token", token?.EncryptedBearerToken ?? string.Empty }
            };
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            var url = request.Url;

            // Both are lowercased for matching; a missing URL becomes an empty string, so no
            // branch matches and the base class decides.
            var host = request.Url?.Host?.ToLower() ?? "";
            var urlString = request.Url?.ToString().ToLower() ?? "";

            // The store locator is checked before the host test, since stores.solvonix.com would
            // otherwise match the Solvonix branch.
            if (urlString.Contains("stores.solvonix.com"))
            {
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.StoreLocatorRedirect));
                return true;
            }

            if (urlString.StartsWith("tel:"))
            {
                // The number comes from the lowercased URL: tel:123 gives 123.
                _renderer.CallStore(urlString.Replace("tel:", ""));
                return true;
            }

            if (urlString.StartsWith("mailto:"))
            {
                // The address comes out lowercased, because it is cut from the lowercased URL.
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.SendEmail, urlString.Replace("mailto:", "")));
                return true;
            }

            // Every Solvonix link is kept out of the WebView, even one that matches no branch
            // below. Branch order matters: login and grooming win over the host check, and a
            // rewards link is only noticed on a membership host.
            if (IsSolvonixHost(host))
            {
                if (urlString.Contains("logonform"))
                {
                    _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.UserLoginRedirect));
                }
                else if (urlString.Contains("dog-grooming") || urlString.Contains("petcoservicesbookgroomingview"))
                {
                    _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.GroomingRedirect));
                }
                else if(!host.Contains("membership"))
                {
                    // Non-membership Solvonix pages are opened elsewhere through OpenUrl, with the
                    // URL in its original case.
                    _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.OpenUrl, request.Url.ToString()));
                }
                else if (urlString.Contains("palsrewardsandoffersview"))
                {
                    _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.AccountTabRedirect));
                }

                return true;
            }

            // A confirmation page outside Solvonix is tracked and scrolled to the top, and it
            // still loads normally through the base call.
            if (urlString.Contains("/confirmation"))
            {
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.TrackingService));
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Scroll failures are ignored, so they cannot affect the tracking message.
                    try
                    {
                        view.ScrollTo(0, 0);
                    }
                    catch { }
                });
            }

            // The base implementation lets the WebView load the URL itself.
            return base.ShouldOverrideUrlLoading(view, request);
        }

        public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            // Both outcomes return null, which lets the WebView fetch the resource itself;
            // matching requests differ only in skipping the base call.
            var handled = HandleMembershipLeaveResponse(request);

            if(handled)
            {
                return null;
            }

            return base.ShouldInterceptRequest(view, request);
        }

        protected bool HandleMembershipLeaveResponse(IWebResourceRequest request)
        {
            var urlString = request.Url?.ToString().ToLower() ?? "";

            // Matches store locator, phone and mail links, and any URL whose text contains
            // solvonix.com anywhere.
            if (urlString.Contains("stores.solvonix.com") || urlString.StartsWith("tel:") || urlString.StartsWith("mailto:") || urlString.Contains("solvonix.com"))
            {
                return true;
            }

            return false;
        }
    }
}
