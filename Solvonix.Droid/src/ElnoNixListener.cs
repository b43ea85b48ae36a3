/*
 * Receives callbacks from the ElnoNix push SDK for channels, push tokens, notifications, deep
 * links and the message center inbox, and most of them only log under one tag. Notification taps
 * go through HandleNotificationClicks, which works out the notification type from the payload's
 * action keys and posts a tracking event through PushNotificationService. For message center
 * pushes it also starts MainActivity with inbox navigation extras. Deep links also start
 * MainActivity, and inbox updates are forwarded to PushNotificationService once Xamarin.Forms is
 * initialized.
 */
using System;
using System.Collections.Generic;
using ElnoNix;
using ElnoNix.Channel;
using ElnoNix.MessageCenter;
using ElnoNix.Push;
using ElnoNix.Actions;
using ElnoNix.NETStandard;
using Android.Util;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Android.Content;
using Android.Net;
using Android.App;

using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Deriving from Java.Lang.Object lets one instance be handed to the Java SDK as the listener
    /// for all six interfaces.
    /// </summary>
    public class ElnoNixListener : Java.Lang.Object, IAirshipChannelListener, IPushTokenListener, IPushListener, INotificationListener, IDeepLinkListener, IInboxListener
    {
        public ElnoNixListener()
        {
        }

        private const string TAG = "ElnoNixReceiver";

        public void OnChannelCreated(string channelId)
        {
            Log.Info(TAG, "Channel created:" + channelId);
        }

        public void OnChannelUpdated(string channelId)
        {
            Log.Info(TAG, "Channel updated:" + channelId);
        }

        public void OnPushTokenUpdated(string token)
        {
            Log.Info(TAG, "Push token updated:" + token);
        }

        public void OnPushReceived(PushMessage message, bool notificationPosted)
        {
            Log.Info(TAG, "Received push message. Alert: " + message.Alert + ". Notification posted: " + notificationPosted.ToString());
        }

        public void OnNotificationPosted(NotificationInfo notificationInfo)
        {
            Log.Info(TAG, "Notification posted. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId.ToString());
        }

        /// <summary>
        /// The bool returned is the handled flag from HandleNotificationClicks, which is true only
        /// for message center pushes.
        /// </summary>
        public bool OnNotificationOpened(NotificationInfo notificationInfo)
        {
            Log.Info(TAG, "Notification opened. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId.ToString());
            return HandleNotificationClicks(notificationInfo);
        }

        public bool OnNotificationForegroundAction(NotificationInfo notificationInfo, NotificationActionButtonInfo actionButtonInfo)
        {
            Log.Info(TAG, "User clicked notification button in the foreground. Button ID: " + actionButtonInfo.ButtonId + " Alert: " + notificationInfo.Message.Alert);
            return false;

        }

        public void OnNotificationBackgroundAction(NotificationInfo notificationInfo, NotificationActionButtonInfo actionButtonInfo)
        {
            Log.Info(TAG, "User clicked notification button in the background. Button ID: " + actionButtonInfo.ButtonId + " Alert: " + notificationInfo.Message.Alert);
        }



        public void OnNotificationDismissed(NotificationInfo notificationInfo)
        {
            Log.Info(TAG, "Notification dismissed. Alert: " + notificationInfo.Message.Alert + ". Notification ID: " + notificationInfo.NotificationId.ToString());
        }

        #region IDeepLinkListener Implementation
        /// <summary>
        /// Starts MainActivity with the link as the intent's data and reports the link as handled.
        /// NewTask is required because the activity is started from the application context rather
        /// than from an activity.
        /// </summary>
        public bool OnDeepLink(string p0)
        {
            Intent intent = new Intent(Application.Context, typeof(MainActivity));
            intent.SetData(Android.Net.Uri.Parse(p0));
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
            return true;
        }

        #endregion

        #region IInboxListener Implementation
        public void OnInboxUpdated()
        {
            // Updates that arrive before Forms is initialized are neither published nor queued.
            if (Xamarin.Forms.Forms.IsInitialized)
            {
                PushNotificationService.PublishMessageCenterUpdated(this);
            }

        }

        #endregion       

        #region internal methods

        private bool HandleNotificationClicks(NotificationInfo notificationInfo)
        {
            Log.Info(TAG, "!!!!!!!!!!! HandleNotificationClicks");

            // A null notificationInfo, message or action map ends here with false, before any
            // tracking event is posted.
            IDictionary<string, ActionValue> actions = notificationInfo?.Message?.Actions;

			if (actions == null)
			{
				return false;
			}
			string notificationAlert = notificationInfo?.Message?.Alert;
            string value;
            string notificationType;
			bool handled = false;

            // Branches are tried in order, so a payload holding both message center and deep-link
            // keys is tracked as a message center push. Each branch reads only the short key. For
            // example, actions {"^mc": "abc"} give value "abc", type "Push + MessageCenter" and
            // handled true, while a payload with only "open_mc_action" gives a null value and
            // opens MainActivity without extras.
            if (actions.ContainsKey("open_mc_action") || actions.ContainsKey("^mc"))
            {
				actions.TryGetValue("^mc", out ActionValue messageCenterActionValue);
                value = (messageCenterActionValue)?.String;
                notificationType = "Push + MessageCenter";
                handled = OpenMessageCenterAction(messageCenterActionValue?.String);
            }
            else if (actions.ContainsKey(DeepLinkAction.DEFAULT_REGISTRY_NAME) || actions.ContainsKey("^d"))
            {
                actions.TryGetValue("^d", out ActionValue deeplinkActionValue);
                value = (deeplinkActionValue)?.String;
                notificationType = "Push + DeepLink";
            }
            else if (actions.ContainsKey(OpenExternalUrlAction.DEFAULT_REGISTRY_NAME) || actions.ContainsKey("^u"))
            {
                actions.TryGetValue("^u", out ActionValue openExternalUrlValue);
                value = (openExternalUrlValue)?.String;
                notificationType = "Push + Web Page";
            }
            else
            {
                // When no recognised action key is present, the notification ID is used as the
                // tracked value.
                value = notificationInfo.NotificationId.ToString();
                notificationType = "Push";
            }

            string title = "Push Notification Tapped";
            var extras = new Dictionary<string, string>
            {
                { "message_title", notificationAlert?.ToString() },
                { "message_value", value?.ToString() },
                { "notification_type", notificationType },
                { "os", "Android"}
            };
            // Every tap with a non-null action map posts exactly one event, whichever branch was
            // taken.
            PushNotificationService.PostTrackingEvent(title, extras);

            return handled;
        }

        private bool OpenMessageCenterAction(string messageId)
        {
            Log.Info(TAG, "!!!!!!!!!!! OpenMessageCenterAction  Message ID:" + messageId);

            Intent intent = new Intent(Application.Context, typeof(MainActivity));
            // A null or blank ID still opens MainActivity, only without the navigation JSON. For
            // ID "abc" the extra holds {"navigate":"inbox","navigate_parameter":"abc"}.
            if (messageId != null && !(string.IsNullOrWhiteSpace(messageId)))
            {
                // MainActivity reads this JSON under SOLVONIX_PUSH_EXTRAS_KEY to go to the inbox
                // message.
                var data = new Org.Json.JSONObject();
				data.Put("navigate", "inbox");
				data.Put("navigate_parameter", messageId);
				intent.PutExtra(MainApplication.SOLVONIX_PUSH_EXTRAS_KEY, data.ToString());
            }

            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);

            // Always true, so the tap counts as handled even when no message ID was found.
            return true;
        }
        #endregion
    }
}
