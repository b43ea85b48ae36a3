/*
 * Drives the Wag WebView. When a page finishes, it hides the loading indicator, runs the bundled
 * solvonixAPI.js script, stores the view model's token in localStorage and stretches the page to
 * fill the container. Link navigation is split by scheme or query. mailto opens an email app, tel
 * and sms go to the phone, and links carrying solvonix_modal=1 open outside the WebView.
 * Everything else keeps the base decision.
 */
using Android.Content;
using Android.Net;
using Android.Webkit;
using AndroidX.Fragment.App;
using Solvonix.Core;
using Serilog;
using System;
using System.IO;

namespace Solvonix.Droid
{
    public class WagWebViewClient : WebViewClient
    {
        private ServicesWebViewFragment _frag;

        public WagWebViewClient(ServicesWebViewFragment frag)
        {
            _frag = frag;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);

            // The fragment may be detached when the callback arrives; without an Activity the
            // asset cannot be opened.
            if (_frag.ViewModel == null || _frag.Activity == null)
            {
                return;
            }

            _frag.HideLoadingIndicator();

            string jsFileScript;
            using (var sr = new StreamReader(_frag.Activity.Assets.Open("solvonixAPI.js")))
            {
                jsFileScript = sr.ReadToEnd();
                // The asset script is run before the token and height scripts, so JSInterface's
                // replies to solvonixAPI have an object to reach.
                _frag._webView.EvaluateJavascript(jsFileScript, null);
            }

            // The token is escaped for a single-quoted literal, and null becomes an empty literal.
            string js = "localStorage.setItem('solvonix_token', '" + JSInterface.EscapeJavascriptString(_frag.ViewModel.WagWCSToken) + "')";
            _frag._webView.EvaluateJavascript(js, null);

            // Converts the container height from device pixels to CSS pixels, rounding up. For
            // example, 1000 px at density 2.625 gives 380.95, which becomes 381.
            var length = Math.Ceiling(_frag._containerLayout.Height / _frag.Resources.DisplayMetrics.Density);
            string code = $"var root_html=document.getElementsByTagName('html')[0]; if (root_html) root_html.style.minHeight={length}+'px';";
            _frag._webView.EvaluateJavascript(code, null);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var shouldOverrideUrlLoading = base.ShouldOverrideUrlLoading(view, request);

            var originalUrl = request.Url.ToString();
            var url = originalUrl.ToLower();

            if (url == null) { return false; }

            // The scheme is matched on the lowercase copy, but the address and query are taken
            // from the original URL so their casing survives MailTo.Parse.
            if (url.StartsWith("mailto:"))
            {
                var activity = MainActivity.Instance;
                var mailTo = MailTo.Parse("mailto:" + originalUrl.Substring("mailto:".Length));
                var i = NewEmailIntent(activity, mailTo.To, mailTo.Subject, mailTo.Body, mailTo.Cc);
                activity.StartActivity(i);
                return true;
            }

            if (url.StartsWith("tel:"))
            {
                _frag.CallStore(url.Replace("tel:", ""));
                return true;
            }

            if (url.StartsWith("sms:"))
            {
                _frag.sendSMS(originalUrl);
                return true;
            }

            // A query flag the page sets to ask that the link open through the view model's
            // OpenUrl instead of in this WebView.
            if (url.Contains("solvonix_modal=1"))
            {
                _frag.OpenUrlExternally(originalUrl);
                return true;
            }

			return shouldOverrideUrlLoading;
        }

        /// <summary>
        /// Builds an ACTION_SEND intent with the message/rfc822 type, which targets email apps. The
        /// single address goes in as a one-element array.
        /// </summary>
        private Intent NewEmailIntent(
    Context context, string address, string subject, string body, string cc)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.PutExtra(Intent.ExtraEmail, new[] { address });
            intent.PutExtra(Intent.ExtraText, body);
            intent.PutExtra(Intent.ExtraSubject, subject);
            intent.PutExtra(Intent.ExtraCc, cc);
            intent.SetType("message/rfc822");
            return intent;
        }

        /// <summary>
        /// Called for every resource request. Returning null lets the WebView fetch the resource
        /// itself.
        /// </summary>
        public override WebResourceResponse ShouldInterceptRequest(WebView view, IWebResourceRequest request)
        {
            if (HandleGroomingLeaveResponse(request))
            {
                return null;
            }

            return base.ShouldInterceptRequest(view, request);
        }

        /// <summary>
        /// True for mailto, tel and sms schemes and for URLs containing the app's site domain.
        /// </summary>
        protected bool HandleGroomingLeaveResponse(IWebResourceRequest request)
        {
            var targetUrl = request.Url.ToString().ToLower();

            if (targetUrl.StartsWith("mailto:") || targetUrl.Contains("solvonix.com") ||
                targetUrl.StartsWith("tel:") || targetUrl.StartsWith("sms:"))
            {
                return true;
            }

            return false;
        }
    }
}
