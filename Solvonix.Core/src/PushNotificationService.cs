using System.Collections.Generic;
using System.Threading.Tasks;
using ElnoNix.NETStandard;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The app's side of the push SDK (Airship): the named user and channel sent to the shop's API,
    /// the push token registration, inbox updates, push events and the screen a tapped push opens.
    /// </summary>
    public static class PushNotificationService
    {
        public static void PostTrackingEvent(string name, Dictionary<string, string> additionalParams)
        {
            Mvx.IoCProvider.TryResolve(out ITrackingService trackingService);
            trackingService?.PostTrackingEvent(name, additionalParams);
        }

        /// <summary>
        /// Tells the inbox screens that the message center changed (a message read or removed).
        /// </summary>
        public static void PublishMessageCenterUpdated(object sender)
        {
            Mvx.IoCProvider.TryResolve(out IMvxMessenger messenger);
            messenger?.Publish(new MessageCenterInboxNewMessage(sender, true));
        }

        /// <summary>
        /// Ties the push channel to the signed-in user; null when the user signs out.
        /// </summary>
        public static void SetAirshipNamedUser(string userMasterId)
        {
            Airship.Instance.NamedUser = userMasterId;
        }

        /// <summary>
        /// The tracking calls carry the Airship channel id, so tracked events and pushes meet on one
        /// identifier.
        /// </summary>
        public static void SetMixPanelAirshipIdentifier()
        {
            Solvonix.SAL.Constants.Headers.AirshipChannelId = Airship.Instance.ChannelId;
        }

        /// <summary>
        /// Sends the platform push token to the shop's API (users/self/push-tokens), one token per
        /// platform.
        /// </summary>
        public static void SolvonixTokenRegistration(string token, string osType)
        {
            Mvx.IoCProvider.TryResolve(out IEngagementService engagementService);
            engagementService?.RegisterNotificationToken(token, osType);
        }

        /// <summary>
        /// Opens the screen a tapped push names (its "data" payload, see PushNavigationParameter); the
        /// stored payload is used once.
        /// </summary>
        public static async Task OnOpened(string pushJsonData)
        {
            Settings.PushNotificationJsonData = null;
            if (string.IsNullOrEmpty(pushJsonData))
            {
                return;
            }

            var payload = JsonConvert.DeserializeObject<Dictionary<string, object>>(pushJsonData);
            var navigationService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            // A tapped message centre push (the Android head's listener): its message in the inbox.
            if (payload.TryGetValue("navigate", out var target) && target?.ToString() == "inbox")
            {
                payload.TryGetValue("navigate_parameter", out var messageId);
                await navigationService.Navigate<InboxViewModel, InboxCellViewModel>(new InboxCellViewModel { MessageId = messageId?.ToString() });
                return;
            }

            var parameter = new PushNavigationParameter(payload, false);
            if (!parameter.IsValid || !parameter.HasValidTransition)
            {
                return;
            }

            await navigationService.Navigate(parameter.ViewModelMappedType, parameter.ViewModelMappedParamValue);
        }
    }
}
