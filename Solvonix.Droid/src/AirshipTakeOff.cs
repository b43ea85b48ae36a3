/*
 * Configures the ElnoNix push SDK when it takes off. CreateAirshipConfigOptions supplies the keys,
 * log levels, notification icons and URL allow list. Once the SDK is ready, OnAirshipReady turns
 * on notifications and data collection, turns off in-app automation and attaches one
 * ElnoNixListener as the notification, push, inbox and deep-link listener.
 * MainApplication.OnCreate passes an instance of this class to UAirship.TakeOff.
 */
using Android.App;
using Android.Runtime;
using ElnoNix;
using Android.Content;
using ElnoNix.Push;
using AndroidX.Core.App;

using Android.Util;
using Android;
using Android.OS;
using Microsoft.Extensions.Logging;
using ElnoNix.NETStandard;
using ElnoNix.MessageCenter;
using ElnoNix.Automation;
using Org.Json;

namespace Solvonix.Droid
{
    /// <summary>
    /// Register fixes the Java name of this class's Android callable wrapper, so Java code or the
    /// manifest can refer to it by that name instead of a generated one.
    /// </summary>
    [Register("Solvonix.Droid.AirshipTakeOff")]
    public class AirshipTakeOff : Autopilot
    {
        public override void OnAirshipReady(global::ElnoNix.UAirship airship)
        {
            global::ElnoNix.NETStandard.Airship.Instance.UserNotificationsEnabled = true;
            airship.DataCollectionEnabled = true;

            InAppAutomation.Shared().Enabled = false;

            // This one listener object receives every callback type below, so all notification,
            // inbox and deep-link handling runs through ElnoNixListener.
            ElnoNixListener listener = new ElnoNixListener();

            //listen to notification taps
            airship.PushManager.NotificationListener = listener;

            airship.PushManager.RemovePushListener(listener);
            MessageCenterClass.Shared().Inbox.RemoveListener(listener);

            //register the new one
            airship.PushManager.AddPushListener(listener);
            MessageCenterClass.Shared().Inbox.AddListener(listener);


            //Register overrides
            airship.ActionRegistry.UnregisterAction("open_mc_action");  //MessageCenter.LEGACY_DEFAULT_MESSAGE_CENTER_ACTION
            airship.ActionRegistry.UnregisterAction("^mc");  //MessageCenter.DEFAULT_MESSAGE_CENTER_ACTION
            airship.DeepLinkListener = listener;

        }

        public override AirshipConfigOptions CreateAirshipConfigOptions(Context context)
        {

            var devAppKeys = "YOUR_AIRSHIP_APP_KEY";
            var devAppSecrets = "YOUR_AIRSHIP_APP_SECRET";


            // The same key and secret fill both the development and production slots, and
            // SetInProduction(true) selects the production pair.
            global::ElnoNix.AirshipConfigOptions options = new global::ElnoNix.AirshipConfigOptions.Builder()
                .SetDevelopmentAppKey(devAppKeys)
                .SetDevelopmentAppSecret(devAppSecrets)
                .SetProductionAppKey(devAppKeys)
                .SetProductionAppSecret(devAppSecrets)
                .SetInProduction(true)// true
                .SetDevelopmentLogLevel(6)
                .SetProductionLogLevel(6)
                .SetNotificationIcon(Solvonix.Droid.Resource.Drawable.green_paw_push)
                .SetNotificationLargeIcon(Solvonix.Droid.Resource.Drawable.icon)
                .SetNotificationAccentColor(0x00698F)                
                .SetUrlAllowListScopeOpenUrl("*")

                .Build();
            return options;
        }

    }
}
