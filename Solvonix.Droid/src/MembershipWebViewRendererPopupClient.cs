/*
 * Watches requests made inside popup windows opened by the membership page, and turns Solvonix,
 * phone and mail links into messenger actions or a call through the renderer. It never blocks or
 * replaces a response: ShouldInterceptRequest returns null on every path.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Webkit;
using Java.Text;
using MvvmCross;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Solvonix.Droid
{
    public class MembershipWebViewRendererPopupClient : WebViewClient
    {
        MembershipWebViewRenderer _renderer;
        private IMvxMessenger _messenger;

        public MembershipWebViewRendererPopupClient(MembershipWebViewRenderer renderer)
        {
            _renderer = renderer;
            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            }
        }

        /// <summary>
        /// Runs for every resource a popup requests, not only for page navigations, so any matching
        /// request triggers its action.
        /// </summary>
        public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            var host = request?.Url?.Host?.ToString().ToLower() ?? "";
            var urlString = request?.Url?.ToString().ToLower() ?? "";

            // Requests from outside Solvonix, other than mail and phone links, pass through with
            // no action.
            if (!IsSolvonixHost(host) && !urlString.StartsWith("mailto:") && !urlString.StartsWith("tel:"))
            {
                return null;
            }

            // Branches run in order and only the first match acts: a URL containing both logonform
            // and terms-of-use counts as a login redirect.
            if(urlString.Contains("logonform"))
            {
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.UserLoginRedirect));
            }
            else if(urlString.Contains("privacy-policy") || urlString.Contains("terms-of-use") || urlString.Contains("petcoinsuranceview"))
            {
                // The URL is sent in its original case, not the lowercased copy.
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.OpenUrl, request.Url.ToString()));
            }
            else if (urlString.Contains("dog-grooming") || urlString.Contains("petcoservicesbookgroomingview"))
            {
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.GroomingRedirect));
            }
            else if (urlString.Contains("palsrewardsandoffersview"))
            {
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.AccountTabRedirect));
            }
            else if(urlString.StartsWith("mailto:"))
            {
                _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.SendEmail, urlString.Replace("mailto:", "")));
            }
            else if (urlString.StartsWith("tel:"))
            {
                _renderer.CallStore(urlString.Replace("tel:", ""));
            }

            // Null lets the popup WebView load the resource as usual.
            return null;
        }

        /// <summary>
        /// Same host rule as the page client: only solvonix.com and its subdomains pass.
        /// </summary>
        private static bool IsSolvonixHost(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }

            host = host.ToLowerInvariant();
            return host == "solvonix.com" || host.EndsWith(".solvonix.com");
        }
    }
}
