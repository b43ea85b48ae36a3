/*
 * Chrome client for the membership WebView that reacts to load progress, opens pages meant for new
 * windows in a separate WebView, reads commands the page writes to the JavaScript console, and
 * runs the file picker. Console markers call back into MembershipWebViewRenderer or publish a
 * wallet message. A file chooser callback is held in a field until the activity result arrives.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Webkit;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using Application = Android.App.Application;

namespace Solvonix.Droid
{
    public class MembershipWebViewRendererChromeClient : WebChromeClient
    {
        /// <summary>
        /// Request code passed to MainActivity when the chooser is started.
        /// </summary>
        private static int filechooser = 1;
        /// <summary>
        /// The page's pending file chooser callback; it is cleared once answered, so it is answered
        /// only once.
        /// </summary>
        IValueCallback message;
        private IMvxMessenger _messenger;
        private MembershipWebViewRenderer _renderer;

        public MembershipWebViewRendererChromeClient(MembershipWebViewRenderer renderer)
        {
            _renderer = renderer;

            if (_messenger == null)
            {
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            }
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);

            // Reads the view's own progress rather than newProgress, and scrolls to the top once
            // that reaches 100.
            if (view.Progress == 100)
            {
                view.ScrollTo(0, 0);
            }
        }

        //handle window opens $ link opening new window
        public override bool OnCreateWindow(Android.Webkit.WebView view, bool isDialog, bool isUserGesture, Android.OS.Message resultMsg)
        {
            var v = new Android.Webkit.WebView(view.Context);
            // The new view uses the popup client, which handles links inside windows the page
            // opens.
            v.SetWebViewClient(new MembershipWebViewRendererPopupClient(_renderer));

            var transport = (WebView.WebViewTransport)(resultMsg.Obj);
            transport.WebView = v;
            // The transport hands the new view back to WebView, and returning true tells WebView
            // that a window was created.
            resultMsg.SendToTarget();

            return true;
        }

        public override bool OnConsoleMessage(ConsoleMessage consoleMessage)
        {
            // Lowercased for matching; each marker is checked separately, so one message can
            // trigger several actions.
            var consoleMessageString = consoleMessage.Message()?.ToString()?.ToLower();

            if (!string.IsNullOrEmpty(consoleMessageString))
            {
                if (consoleMessageString.Contains("scrolling to top"))
                {
                    _renderer.ScrollToTop();
                }
                
                if (consoleMessageString.Contains("focusing on comment"))
                {
                    int topIndex = consoleMessageString.IndexOf("top:");
                    if (topIndex != -1)
                    {
                        int pos;
                        // Everything after top: must be an integer: "focusing on comment top:240"
                        // scrolls to 240, while "top:240px" fails to parse and does nothing.
                        if (int.TryParse(consoleMessageString.Substring(topIndex + 4), out pos))
                        {
                            _renderer.ScrollToTextBox(pos);
                        }
                    }
                }

                if (consoleMessageString.Contains("vital_care_wallet_card"))
                {
                    // The original message is passed, not the lowercased copy, so the query string
                    // keeps its case.
                    HandleWalletRequest(consoleMessage.Message());
                }
            }

            return base.OnConsoleMessage(consoleMessage);
        }

        async Task HandleWalletRequest(string data)
        {
            // Takes the text after the first querystring: marker, matched without regard to case:
            // "...querystring:a=1&b=2" gives "a=1&b=2".
            var dataAfterPrefix = data.Substring(data.IndexOf("querystring:", System.StringComparison.OrdinalIgnoreCase) + "querystring:".Length);

            _messenger?.Publish(new VitalCareMembershipMessage(this, VitalCareMembershipAction.AddCardToWallet, dataAfterPrefix));
        }

        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, WebChromeClient.FileChooserParams fileChooserParams)
        {
            this.message = filePathCallback;

            Intent intent = fileChooserParams.CreateIntent();
            // The openable category limits the chooser to content that can be opened as a stream.
            intent.AddCategory(Intent.CategoryOpenable);

            MainActivity.Instance.StartActivityWithResultCallback(Intent.CreateChooser(intent, "File Chooser"), 
                                                                        filechooser, 
                                                                        OnActivityResult);
            // Returning true tells WebView that the callback will be answered later.
            return true;
        }

        void OnActivityResult(Android.App.Result resultCode, Intent data)
        {
            if (data != null)
            {
                // With no intent data the callback is answered with null below, so a cancelled pick
                // does not leave the page's chooser waiting.
                if (message == null)
                {
                    return;
                }

                // ParseResult turns the result code and the intent into the URI array the page
                // expects.
                message.OnReceiveValue(Android.Webkit.WebChromeClient.FileChooserParams.ParseResult((int)resultCode, data));
                message = null;
            }
            else if (message != null)
            {
                message.OnReceiveValue(null);
                message = null;
            }
        }
    }

}
