/*
 * Receives Firebase Cloud Messaging events for the app. New tokens go first to the Airship
 * integration and then into the cached settings from the DI container. Incoming messages are
 * split: Airship processes its own pushes, and a local notification is built here for everything
 * else.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using AndroidX.Core.App;
using DryIoc;
using Firebase.Messaging;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Initializers;
using ElnoNix.Push;
using ElnoNix.Push.Fcm;

namespace Solvonix.Droid.Platform
{
    /// <summary>
    /// The fixed Java name and the MESSAGING_EVENT filter let Firebase deliver tokens and messages
    /// to this service.
    /// </summary>
    [Service(Name = "com.solvonix.mobile.SolvonixFirebaseMessagingService")]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class SolvonixFirebaseMessagingService : FirebaseMessagingService
    {
        public override void OnNewToken(string token)
        {
            try
            {
                AirshipFirebaseIntegration.ProcessNewToken(ApplicationContext, token);

                var cachedSettingsService = CoreInitializer.Container.Resolve<ICachedSettingsHelper>();

                // An empty token clears the cached token and its registered flag. A non-empty
                // token only replaces the cached token and leaves the flag as it was.
                if (string.IsNullOrEmpty(token))
                {
                    cachedSettingsService.DevicePushNotificationToken = string.Empty;
                    cachedSettingsService.DevicePushNotificationTokenRegistered = false;
                    return;
                }

                cachedSettingsService.DevicePushNotificationToken = token;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Failed to register Push token Error Message: {ex.Message}");
            }
        }

        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);

            try
            {
                if (message is null)
                {
                    return;
                }

                if (AirshipFirebaseIntegration.IsAirshipPush(message))
                {
                    AirshipFirebaseIntegration.ProcessMessageSync(ApplicationContext, message);
                }
                else
                {
                    var intent = new Intent(this, typeof(MainActivity));
                    // Tapping the notification opens MainActivity. The Immutable flag is required
                    // for pending intents from Android 12 on.
                    var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.Immutable);

                    var notificationBuilder = new NotificationCompat.Builder(this, Resources.GetString(Resource.String.default_notification_channel_id))
                                                                    .SetAutoCancel(true)
                                                                    .SetContentIntent(pendingIntent)
                                                                    .SetSmallIcon(Resource.Drawable.solvonix_app_android_flat_brand_flat_mappin_only);

                    // The title and body come from the data keys "title" and "body". A data
                    // payload missing either key throws, the catch logs it, and no notification is
                    // shown.
                    if (message.Data is not null && message.Data.Any())
                    {
                        var messageTitle = message.Data["title"];
                        var messageText = message.Data["body"];

                        notificationBuilder.SetContentTitle(messageTitle);
                        notificationBuilder.SetContentText(messageText);
                    }

                    var notificationManager = NotificationManagerCompat.From(this);

                    // Id 0 is used for every such notification, so each new one replaces any
                    // previous one still shown.
                    notificationManager.Notify(0, notificationBuilder.Build());
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }
    }
}
