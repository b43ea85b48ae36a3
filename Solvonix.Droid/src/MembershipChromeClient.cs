/*
 * Handles browser-level events for the membership web view. Finished loads scroll back to the top,
 * and pop-up windows are served by a new web view using `MembershipPopupClient`. Console messages
 * act as commands from the page: scroll to top, scroll to a comment box at a given offset, or add
 * a pass to the wallet. File inputs open a system chooser; the web view's callback is kept in
 * `message` until `OnActivityResult` answers it with the chosen files or null.
 */
using System.Threading.Tasks;
using Android.OS;
using Android.Webkit;

namespace Solvonix.Droid
{
    public class MembershipChromeClient : WebChromeClient
    {
        private MembershipWebViewFragment _frag;
        IValueCallback message;
        /// <summary>
        /// Request code passed with the chooser intent.
        /// </summary>
        private static int filechooser = 1;

        public MembershipChromeClient(MembershipWebViewFragment frag)
        {
            _frag = frag;
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);

            // Reads the view's own progress rather than `newProgress`, and scrolls to the top only
            // once loading reaches 100.
            if (view.Progress == 100)
            {
                view.ScrollTo(0, 0);
            }
        }

        /// <summary>
        /// The new web view is handed back through the message's `WebViewTransport` and delivered
        /// with `SendToTarget`. Returning true tells the platform that a window was created.
        /// </summary>
        public override bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
        {
            WebView newWebView = new WebView(view.Context);
            newWebView.SetWebViewClient(new MembershipPopupClient(_frag));

            var transport = (WebView.WebViewTransport)resultMsg.Obj;
            transport.WebView = newWebView;
            resultMsg.SendToTarget();

            return true;
        }

        public override bool OnConsoleMessage(ConsoleMessage consoleMessage)
        {
            // The raw text is kept because the wallet link is cut from it with its original case;
            // the lowercased copy is used only for matching. These checks are independent, so a
            // single message can trigger several actions.
            string rawMessage = consoleMessage.Message()?.ToString();
            string message = rawMessage?.ToLower();
            if (!string.IsNullOrEmpty(message))
            {
                if (message.Contains("scrolling to top"))
                {
                    _frag.ScrollToTop();
                }

                if (message.Contains("focusing on comment"))
                {
                    var index = message.IndexOf("top:");
                    if (index != -1)
                    {
                        // Parses everything after "top:". For example, "focusing on comment top:
                        // 250" gives 250, because leading whitespace is accepted. Trailing text
                        // after the number makes parsing fail, and then no scroll happens.
                        if (int.TryParse(message.Substring(index + 4), out int space))
                        {
                            _frag.ScrollToTextBox(space);
                        }
                    }
                }

                if (message.Contains("vital_care_wallet_card"))
                {
                    HandleWalletRequest(rawMessage);
                }
            }

            return base.OnConsoleMessage(consoleMessage);
        }

        /// <summary>
        /// Takes everything after the first "querystring:", matched without regard to case. For
        /// example, "vital_care_wallet_card querystring:id=7" passes `id=7` to the view model.
        /// </summary>
        private async Task HandleWalletRequest(string data)
        {
            var index = data.IndexOf("querystring:", System.StringComparison.OrdinalIgnoreCase) + "querystring:".Length;
            var passLink = data.Substring(index);
            await _frag.ViewModel.AddCardToWallet(passLink);
        }

        /// <summary>
        /// Keeps the callback for `OnActivityResult`. Returning true tells the web view that the
        /// app will answer that callback.
        /// </summary>
        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            message = filePathCallback;
            var intent = fileChooserParams.CreateIntent();
            intent.AddCategory(Android.Content.Intent.CategoryOpenable);
            MainActivity.Instance.StartActivityWithResultCallback(Android.Content.Intent.CreateChooser(intent, "File Chooser"), filechooser, OnActivityResult);
            return true;
        }

        private void OnActivityResult(Android.App.Result resultCode, Android.Content.Intent data)
        {
            // When the result carries no intent, such as after a cancel, the callback is answered
            // with null and cleared.
            if (data != null)
            {
                message?.OnReceiveValue(FileChooserParams.ParseResult((int)resultCode, data));
                message = null;
            }
            else
            {
                message?.OnReceiveValue(null);
                message = null;
            }
        }
    }
}
