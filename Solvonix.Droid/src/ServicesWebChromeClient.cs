/*
 * Handles file-input requests from pages in the Wag services WebView. It opens a system chooser
 * through the current top activity and hands the chosen files back to the page's callback. Other
 * chrome events fall through to WebChromeClient.
 */
using Android.Content;
using Android.Webkit;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.Platforms.Android;
using System;
using Uri = Android.Net.Uri;

namespace Solvonix.Droid
{
    public class ServicesWebChromeClient : WebChromeClient
    {
        private ServicesWebViewFragment _frag;
        private IValueCallback message;

        public ServicesWebChromeClient(ServicesWebViewFragment frag)
        {
            _frag = frag;
        }

        public override bool OnConsoleMessage(ConsoleMessage consoleMessage)
        {
            return base.OnConsoleMessage(consoleMessage);
        }

        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback,
                                           FileChooserParams fileChooserParams)
        {
            // The callback is kept in a field so the result delegate can clear it after the first
            // delivery. A second result then finds null and does nothing.
            message = filePathCallback;

            var intent = fileChooserParams.CreateIntent();
            intent.AddCategory(Intent.CategoryOpenable);
            // The current top activity is resolved from the MvvmCross container, because only
            // BaseMvxActivity offers the result-callback launch used below.
            var act = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity as BaseMvxActivity;

            act.StartActivityWithResultCallback(Intent.CreateChooser(intent, "File Chooser"), ActivityResultCodes.FILE_CHOOSER, delegate (Android.App.Result resultCode, Intent data)
            {
                if (message != null)
                {
                    // ParseResult turns the result code and intent into the picked URIs, or null
                    // when the chooser was cancelled. The page's callback receives either outcome.
                    message.OnReceiveValue(FileChooserParams.ParseResult((int)resultCode, data));
                    message = null;
                }
            });

            // True tells WebView this method owns the request and will call filePathCallback
            // itself.
            return true;
        }
    }
}
