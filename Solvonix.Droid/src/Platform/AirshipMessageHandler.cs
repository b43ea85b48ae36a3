/*
 * Receives channel, push, notification and deep-link callbacks from the ElnoNix SDK. Most of these
 * callbacks only log. When a notification is opened, its action map is sorted into message-center,
 * deep-link, web-page or plain push. A JSON NotificationPayload is then stored on the cached
 * settings helper resolved from CoreInitializer.Container. Message-center actions and deep links
 * both start MainActivity as a new task, with the target carried in an intent extra or in the
 * intent data.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using DryIoc;
using Newtonsoft.Json;
using Org.Json;
using Solvonix.Core.Constants.Global;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Helpers.Data;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Initializers;
using ElnoNix;
using ElnoNix.Actions;
using ElnoNix.Channel;
using ElnoNix.Push;
using Debug = System.Diagnostics.Debug;

namespace Solvonix.Droid.Platform
{
    public class AirshipMessageHandler : Java.Lang.Object, IAirshipChannelListener, IPushListener, INotificationListener, IDeepLinkListener
    {
        /// <summary>
        /// Keys of the small JSON object put into the SolvonixPushExtrasKey extra, which tells
        /// MainActivity which screen to open and with which parameter.
        /// </summary>
        const string TargetViewModelKey = "navigate";
        const string TargetViewModelParameterKey = "navigate_parameter";
        const string SolvonixPushExtrasKey = "SolvonixPushData";
        const string InboxKey = "inbox";
        /// <summary>
        /// Short action keys in the notification's action map. Each one, or its long-named
        /// counterpart, selects a payload type in HandleNotificationClicks.
        /// </summary>
        const string MessageCenterKey = "^mc";
        const string ExternalUrlKey = "^u";
        const string DeepLinkKey = "^d";
        const string Tag = "ElnoNixReceiver";

        public void OnChannelCreated(string channelId)
        {
            Log.Info(Tag, "Channel created:" + channelId);
        }

        public void OnChannelUpdated(string channelId)
        {
            Log.Info(Tag, "Channel updated:" + channelId);
        }

        public void OnPushReceived(PushMessage message, bool notificationPosted)
        {
            Log.Info(Tag, "Received push message. Alert: " + message.Alert + ". Notification posted: " + notificationPosted);
        }

        public void OnNotificationBackgroundAction(NotificationInfo notificationInfo, NotificationActionButtonInfo actionButtonInfo)
        {
            Log.Info(Tag, "User clicked notification button in the background. Button ID: " + actionButtonInfo.ButtonId + " Alert: " + notificationInfo.Message.Alert);
        }

        public void OnNotificationDismissed(NotificationInfo notificationInfo)
        {
            Log.Info(Tag, "Notification dismissed. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId);
        }

        public bool OnNotificationForegroundAction(NotificationInfo notificationInfo, NotificationActionButtonInfo actionButtonInfo)
        {
            Log.Info(Tag, "User clicked notification button in the foreground. Button ID: " + actionButtonInfo.ButtonId + " Alert: " + notificationInfo.Message.Alert);
            return false;
        }

        public void OnNotificationPosted(NotificationInfo notificationInfo)
        {
            Log.Info(Tag, "Notification posted. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId);
        }

        /// <summary>
        /// Returns true only when the message-center branch started MainActivity.
        /// </summary>
        public bool OnNotificationOpened(NotificationInfo notificationInfo)
        {
            return HandleNotificationClicks(notificationInfo);
        }

        /// <summary>
        /// Checks the actions in fixed order: message center, then deep link, then external URL.
        /// The first match wins. For example, a map holding both "^d" and "^u" is recorded as "Push
        /// + DeepLink" with the "^d" value.
        /// </summary>
        bool HandleNotificationClicks(NotificationInfo notificationInfo)
        {
            var notificationdata = notificationInfo?.Message?.Actions;
            // A notification with no action map records nothing and reports the open as unhandled.
            if (notificationdata == default)
                return false;

            string messageTitle = notificationInfo.Message?.Alert;

            string messageValue, 
                payloadType;
            var needToOpenMessageCenter = false;

            if (notificationdata.ContainsKey("open_mc_action") || notificationdata.ContainsKey(key: MessageCenterKey))
            {
                // The value is always read from "^mc", even when the branch was entered through
                // "open_mc_action". If "^mc" is absent, the value is null and the message center
                // still opens, just without a message id.
                notificationdata.TryGetValue("^mc", out var value);
                messageValue = value?.String;
                payloadType = "Push + MessageCenter";
                needToOpenMessageCenter = OpenMessageCenterAction(value?.String);
            }
            else if (notificationdata.ContainsKey("deep_link_action") || notificationdata.ContainsKey(key: DeepLinkKey))
            {
                notificationdata.TryGetValue("^d", out var value);
                messageValue = value?.String;
                payloadType = "Push + DeepLink";
            }
            else if (notificationdata.ContainsKey("open_external_url_action") || notificationdata.ContainsKey(key: ExternalUrlKey))
            {
                notificationdata.TryGetValue("^u", out var value);
                messageValue = value?.String;
                payloadType = "Push + Web Page";
            }
            else
            {
                // Plain pushes have no action value, so the notification id is recorded instead.
                messageValue = notificationInfo.NotificationId.ToString();
                payloadType = "Push";
            }
            var json = JsonConvert.SerializeObject(new NotificationPayload()
            {
                MessageTitle = messageTitle,
                MessageValue = messageValue,
                PayloadType = payloadType
            });
            // If the container is not built yet or cannot supply the helper, the serialized
            // payload is dropped.
            var commonSettingsService = CoreInitializer.Container?.Resolve<ICachedSettingsHelper>();
            if (commonSettingsService != default)
                commonSettingsService.PushNotificationTappedEventData = json;

            return needToOpenMessageCenter;
        }

        /// <summary>
        /// Starts MainActivity from the application context. With a non-blank message id it adds a
        /// JSON extra pairing "navigate" with "inbox" and "navigate_parameter" with the id. It
        /// always returns true.
        /// </summary>
        bool OpenMessageCenterAction(string messageId)
        {
            var intent = new Intent(Application.Context, typeof(MainActivity));

            if (messageId != null && !string.IsNullOrWhiteSpace(messageId))
            {
                JSONObject jsonObject = new JSONObject();
                jsonObject.Put(TargetViewModelKey, InboxKey);
                jsonObject.Put(TargetViewModelParameterKey, messageId);

                intent.PutExtra(SolvonixPushExtrasKey, jsonObject.ToString());
            }

            // Starting an activity from the application context rather than an activity requires
            // NewTask.
            intent.AddFlags(ActivityFlags.NewTask);

            Application.Context.StartActivity(intent);

            return true;
        }

        /// <summary>
        /// Passes the link to MainActivity as the intent's data URI, starting it as a new task, and
        /// reports the link as handled.
        /// </summary>
        public bool OnDeepLink(string deepLink)
        {
            var intent = new Intent(Application.Context, typeof(MainActivity));

            intent.SetData(Android.Net.Uri.Parse(deepLink));

            intent.AddFlags(ActivityFlags.NewTask);

            Application.Context.StartActivity(intent);

            return true;
        }
    }
}
