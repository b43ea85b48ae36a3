/*
 * Watches the grooming page's JavaScript console output and turns specific phrases into renderer
 * calls or messenger messages. This lets the page drive the native loading indicator, confirmation
 * handling and booking tracking. Each message is lowercased and tested against the phrases in a
 * fixed order, and only the first match is acted on.
 */
using Android.Webkit;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Solvonix.Core;
using System;
using System.Text.RegularExpressions;

namespace Solvonix.Droid
{
    public class GroomingWebViewRendererChromeClient : WebChromeClient
    {
        private IMvxMessenger _messenger;
        private GroomingWebViewRenderer _renderer;
        /// <summary>
        /// Captures the digits after "ID=" in any letter case, so "appointment booked: id=4821"
        /// yields "4821". The IgnoreCase option matters because messages are lowercased before
        /// matching.
        /// </summary>
        private readonly Regex OrderIdRegex = new Regex(@"ID=(?<orderId>\d+)", RegexOptions.IgnoreCase);

        public GroomingWebViewRendererChromeClient(GroomingWebViewRenderer renderer)
        {
            _renderer = renderer;
            if (_messenger is null)
                _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        }

        public override bool OnConsoleMessage(ConsoleMessage consoleMessage)
        {
            var js = consoleMessage.Message()?.ToLower();
            if (!string.IsNullOrEmpty(js))
            {
                // A message containing both "error" and "appointment booked:" takes the
                // hide-indicator branch, because that test comes first.
                if (js.Contains("send sleep"))
                {
                    _renderer.ShowLoadingIndicator();
                }
                else if (js.Contains("scroll") && js.Contains("confirmation"))
                {
                    _renderer.HandleConfirmation();
                }
                else if (js.Contains("send wake") || js.Contains("error"))
                {
                    _renderer.HideLoadingIndicator();
                }
                else if (js.Contains("appointment booked:"))
                {
                    var bookedOrderId = ParseAppointmentId(js);
                    if(!string.IsNullOrEmpty(bookedOrderId))
                    {
                        _messenger?.Publish(new GroomingAppointmentBranchTrackMessage(this, bookedOrderId));
                    }
                }
            }
            // The base result is returned for every message, whether or not a phrase matched.
            return base.OnConsoleMessage(consoleMessage);
        }

        private string ParseAppointmentId(string logMessage)
        {
            try
            {
                var groups = OrderIdRegex.Match(logMessage);
                if (groups.Success)
                {
                    return groups.Groups["orderId"].Value;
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
