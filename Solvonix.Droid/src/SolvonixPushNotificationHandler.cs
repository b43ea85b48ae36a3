/*
 * Marks every received push notification as silent by adding a "silent" entry set to "true" before
 * the plugin's default handling runs.
 */
using System.Collections.Generic;
using Plugin.PushNotification;

namespace Solvonix.Droid
{
    public class SolvonixPushNotificationHandler : DefaultPushNotificationHandler
    {
        public const string SOLVONIX_PUSH_EXTRAS_KEY = "SolvonixPushData";

        public override void OnReceived(IDictionary<string,object> parameters)
        {
            parameters.Add("silent", "true");

            base.OnReceived(parameters);
        }
    }
}
