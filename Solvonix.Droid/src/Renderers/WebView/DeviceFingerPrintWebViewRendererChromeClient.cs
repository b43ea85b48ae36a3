/*
 * Watches the page's console output for a line carrying the "deviceid:" marker and copies the rest
 * of that line into the bound view's DeviceFingerPrint property. Every message is still handed to
 * the base WebChromeClient, and exceptions are only logged.
 */
using Android.Webkit;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Controls.Views;

namespace Solvonix.Droid.Renderers.WebView
{
    public class DeviceFingerPrintWebViewRendererChromeClient : WebChromeClient
    {
        private readonly DeviceFingerPrintWebView _webViewRef;

        public DeviceFingerPrintWebViewRendererChromeClient(DeviceFingerPrintWebView webView)
        {
            _webViewRef = webView;
        }

        public override bool OnConsoleMessage(ConsoleMessage consoleMessage)
        {
            try
            {
                var message = consoleMessage.Message();
                if (message.IsBlank()) { return base.OnConsoleMessage(consoleMessage); }

                if (message.Contains("deviceid:"))
                {
                    // Replace removes every occurrence of the marker, so "deviceid:ab12" yields
                    // "ab12"; a remainder of one character or less leaves the property unchanged.
                    var deviceFingerPrint = message.Replace("deviceid:", string.Empty);
                    if(deviceFingerPrint.Length > 1)
                    {
                        _webViewRef.DeviceFingerPrint = deviceFingerPrint;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine($"****** {e} ******");
            }
            return base.OnConsoleMessage(consoleMessage);
        }
    }
}
