/*
 * Reads the grooming page's console output as signals from the page to the hosting fragment. Each
 * message is lowercased and checked against a fixed order of keywords, and the first match decides
 * what happens. Sleep and wake messages show or hide the loading indicator,
 * scroll-and-confirmation messages trigger confirmation handling, and "ir:" messages are parsed
 * for an order ID that is sent for tracking.
 */
using Android.Webkit;
using System;
using System.Text.RegularExpressions;

namespace Solvonix.Droid
{
    public class GroomingWebChromeClient : WebChromeClient
    {
        private GroomingFragment _frag;
        /// <summary>
        /// Captures the digits after `orderid":`, with optional whitespace and optional quotes. For
        /// example, `ir: {"orderid": "4821"}` yields `4821`.
        /// </summary>
        private Regex OrderIdRegex = new Regex(@"orderid""\:\s*""?(?<orderId>\d+)""?", RegexOptions.IgnoreCase);

        public GroomingWebChromeClient(GroomingFragment frag)
        {
            _frag = frag;
        }

        public override bool OnConsoleMessage(ConsoleMessage consoleMessage)
        {
            string message = consoleMessage.Message()?.ToLower();
            if (!string.IsNullOrEmpty(message))
            {
                // The order of checks matters: a message that contains both "send sleep" and
                // "error" shows the indicator and never reaches the hide branch.
                if (message.Contains("send sleep"))
                {
                    _frag.ShowLoadingIndicator();
                }
                else if (message.Contains("scroll") && message.Contains("confirmation"))
                {
                    _frag.HandleConfirmation();
                }
                else if (message.Contains("send wake") || message.Contains("error"))
                { // sometimes we don't get the confirmation page (such as when we are >50% booked)
                    _frag.HideLoadingIndicator();
                }
                else if (message.Contains("ir:")) // ir for initial response
                {
                    var orderId = ParseAppointmentId(message);
                    if (!string.IsNullOrEmpty(orderId))
                    {
                        _frag.ViewModel.SendBranchTracking(orderId);
                    }
                }
            }

            // Passes the message on to the base implementation after handling it, so the return
            // value stays the platform default.
            return base.OnConsoleMessage(consoleMessage);
        }

        /// <summary>
        /// Returns the captured digits, or an empty string when nothing matches or matching throws,
        /// and the caller skips tracking in that case.
        /// </summary>
        private string ParseAppointmentId(string logMessage)
        {
            try
            {
                var match = OrderIdRegex.Match(logMessage);
                if (match.Success)
                {
                    return match.Groups["orderId"].Value;
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
