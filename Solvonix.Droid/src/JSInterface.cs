/*
 * Bridges the page's JavaScript to the native app for the Wag services WebView. The page calls
 * onMessage with a JSON message holding a command name and up to three string arguments. Each
 * known command is moved onto the UI thread and served from the fragment's view model or its
 * layout. The result goes back through onResponse, which calls solvonixAPI.__resolve_promise with
 * the promise id from arg0. Unknown names are ignored, and LOG_ERROR sends no reply.
 */
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Interop;
using Newtonsoft.Json;
using Solvonix.Core;
using System;
using System.Globalization;

namespace Solvonix.Droid
{
    /// <summary>
    /// Extends Java.Lang.Object so the instance can be registered with
    /// WebView.AddJavascriptInterface.
    /// </summary>
    internal class JSInterface : Java.Lang.Object
    {
        /// <summary>
        /// The owning fragment, used for its Activity, ViewModel, Resources and its public _webView
        /// and _containerLayout fields.
        /// </summary>
        private ServicesWebViewFragment context;

        public JSInterface(ServicesWebViewFragment context)
        {
            this.context = context;
        }

        /// <summary>
        /// Export and JavascriptInterface make this method callable from page script. WebView calls
        /// it on a background thread, which is why every case hops to the UI thread before touching
        /// the view model or the WebView.
        /// </summary>
        [Export]
        [JavascriptInterface]
        public void onMessage(Java.Lang.String message)
        {
            // arg0 is always the promise id that the reply is keyed on. arg1 and arg2 carry the
            // command's own arguments.
            var functionCall = JsonConvert.DeserializeObject<JSFunctionCall>(message.ToString());

            switch (functionCall.name)
            {
                case "GET_SECURE_VALUE":
                    context.Activity.RunOnUiThread(async () =>
                    {
                        // The reply is sent only after the awaited call completes, so the page's
                        // promise resolves with the stored value or with no value.
                        var value = await context.ViewModel.GetSecureValue(functionCall.arg1);
                        onResponse(functionCall.arg0, value);
                    });
                    break;

                case "CLEAR_SECURE_VALUE":
                    context.Activity.RunOnUiThread(async () =>
                    {
                        await context.ViewModel.ClearSecureValue(functionCall.arg1);
                        onResponse(functionCall.arg0, null);
                    });
                    break;

                case "SET_SECURE_VALUE":
                    context.Activity.RunOnUiThread(async () =>
                    {
                        await context.ViewModel.SetSecureValue(functionCall.arg1, functionCall.arg2);
                        onResponse(functionCall.arg0, null);
                    });
                    break;

                case "REFRESH_TOKEN":
                    context.Activity.RunOnUiThread(async () =>
                    {
                        await context.ViewModel.SetWagToken();
                        // SetWagToken refreshes WagWCSToken before it is read, so the page
                        // receives the new token.
                        onResponse(functionCall.arg0, context.ViewModel.WagWCSToken);
                    });
                    break;

                case "RESET_WEBVIEW_HEIGHT":
                    context.Activity.RunOnUiThread(() =>
                    {
                        // InvariantCulture makes "412.5" parse the same whatever the device
                        // locale.
                        var requestedHeight = float.Parse(functionCall.arg1, CultureInfo.InvariantCulture);
                        var density = context.Resources.DisplayMetrics.Density;
                        var scaledHeight = (int)(requestedHeight * density);
                        // The height is given in CSS pixels and scaled by density, and the WebView
                        // never shrinks. For example, "400" at density 2.0 gives 800 px; if the
                        // WebView is already 1000 px tall it stays at 1000.
                        var newHeight = Math.Max(scaledHeight, context._webView.Height);

                        // Before layout both values can be 0, so the container height is used
                        // instead. If that is also 0, the layout parameters are left untouched.
                        if (newHeight == 0)
                        {
                            newHeight = context._containerLayout.Height;
                        }

                        if (newHeight > 0)
                        {
                            context._webView.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, newHeight);
                        }

                        onResponse(functionCall.arg0, null);
                    });
                    break;

                case "GET_VIEWPORT_SIZE":
                    context.Activity.RunOnUiThread(() =>
                    {
                        var width = context._containerLayout.Width;
                        var height = context._containerLayout.Height;
                        var density = context.Resources.DisplayMetrics.Density;
                        // Replies "width,height,density" with sizes in device pixels, for example
                        // "1080,1920,2.625". Invariant culture keeps '.' as the decimal separator
                        // so the page can split on commas.
                        var size = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", width, height, density);
                        onResponse(functionCall.arg0, size);
                    });
                    break;

                case "LOG_ERROR":
                    context.Activity.RunOnUiThread(async () =>
                    {
                        var error = functionCall.arg1;
                        await context.ViewModel.LogError(error);
                    });
                    break;
            }
        }

        /// <summary>
        /// A null value resolves the promise with no argument; any other value is passed as a
        /// single-quoted JavaScript string literal.
        /// </summary>
        private void onResponse(string promiseId, string value)
        {
            if (value == null)
            {
                context._webView.EvaluateJavascript("solvonixAPI.__resolve_promise('" + EscapeJavascriptString(promiseId) + "');", null);
                return;
            }

            context._webView.EvaluateJavascript("solvonixAPI.__resolve_promise('" + EscapeJavascriptString(promiseId) + "', '" + EscapeJavascriptString(value) + "');", null);
        }

        /// <summary>
        /// Makes text safe inside a single-quoted JavaScript literal. Backslashes are doubled first
        /// so that the backslashes added for quotes and newlines are not doubled again. For
        /// example, it's\n becomes it\'s\\n. Null returns null.
        /// </summary>
        internal static string EscapeJavascriptString(string value)
        {
            if (value == null)
            {
                return null;
            }

            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
        }
    }
}
