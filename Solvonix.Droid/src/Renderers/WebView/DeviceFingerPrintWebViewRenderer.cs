using Android.Content;
using Android.Webkit;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Controls.Views;
using Solvonix.Droid.Renderers.WebView;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(DeviceFingerPrintWebView), typeof(DeviceFingerPrintWebViewRenderer))]
namespace Solvonix.Droid.Renderers.WebView
{
    public class DeviceFingerPrintWebViewRenderer : WebViewRenderer
    {
        public DeviceFingerPrintWebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
#if DEBUG
            Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
#endif

            if (Control.IsNull()) { return; }
            if (e.NewElement.IsNull()) { return; }

            var customWebView = (DeviceFingerPrintWebView)e.NewElement;
            if (customWebView.IsNull()) { return; }

            Control.SetWebChromeClient(new DeviceFingerPrintWebViewRendererChromeClient(customWebView));
        }
    }
}
