/*
 * Configures the Airship SDK on Android. CreateAirshipConfigOptions builds the keys, log levels,
 * notification look and URL allow lists. OnAirshipReady then hands one AirshipMessageHandler to
 * the push manager, the channel and the deep link hook, and unregisters two actions.
 */
using ElnoNix;
using System;
using Android.Content;
using Android.Runtime;
using Solvonix.Droid.Platform;

namespace Solvonix.Droid.Initialization
{
    /// <summary>
    /// Gives the class a fixed Java name, so the Android side can find it by that exact string.
    /// </summary>
    [Register("Solvonix.Droid.Initialization.AirshipInitializer")]
    public class AirshipInitializer : Autopilot
    {
        public override void OnAirshipReady(UAirship airship)
        {
            try
            {
                // One instance takes every role below, so all notification, push, channel and deep
                // link events reach the same object.
                var listener = new AirshipMessageHandler();

                airship.PushManager.NotificationListener = listener;
                airship.PushManager.RemovePushListener(listener);
                airship.PushManager.AddPushListener(listener);
                airship.Channel.RemoveChannelListener(listener);
                airship.Channel.AddChannelListener(listener);
                // Removes whatever the registry holds under these two names, so a request for
                // either finds no action.
                airship.ActionRegistry.UnregisterAction(actionName: "" +
                    "open_mc_action");
                airship.ActionRegistry.UnregisterAction(actionName: "^mc");
                airship.DeepLinkListener = listener;
            }
            catch (Exception e)
            {
                // Only the stack trace is logged, and any steps after the one that threw are
                // skipped.
                System.Diagnostics.Debug.WriteLine($"****** Airship Take Off Class {e.StackTrace} ******");
            }
        }

        public override AirshipConfigOptions CreateAirshipConfigOptions(Context context)
        {
            // The icon, accent colour and log level values are passed through as given.
            var options = new AirshipConfigOptions.Builder()
                .SetDevelopmentAppKey(developmentAppKey: "YOUR_DEVELOPMENT_APP_KEY")
                .SetDevelopmentAppSecret(developmentAppSecret: "YOUR_DEVELOPMENT_APP_SECRET")
                .SetProductionAppKey(productionAppKey: "YOUR_PRODUCTION_APP_KEY")
                .SetProductionAppSecret(productionAppSecret: "YOUR_PRODUCTION_APP_SECRET")
                .SetInProduction(inProduction: true)
                .SetDevelopmentLogLevel(developmentLogLevel: 6)
                .SetProductionLogLevel(productionLogLevel: 6)
                .SetNotificationIcon(notificationIcon: 2131623936)
                .SetNotificationLargeIcon(notificationLargeIcon: 2131623936)
                .SetNotificationAccentColor(notificationAccentColor: 27023)
                .SetUrlAllowListScopeOpenUrl(urlAllowListScopeOpenUrl: "*")
                // The native JavaScript interface is granted only to pages of solvonix.com and its
                // subdomains, the hosts the app already trusts with its tokens; any URL may still be
                // opened.
                .SetUrlAllowListScopeJavaScriptInterface(urlAllowListScopeJavaScriptInterface: "https://*.solvonix.com")
                .SetUrlAllowList(urlAllowList: "https://*.solvonix.com");


            // Called on the built chain just before Build, after the chain already set this flag
            // to true.
            options.SetInProduction(inProduction: false);

            return options.Build();
        }
    }
}
