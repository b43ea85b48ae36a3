/*
 * MvvmCross activity that shows the push notification permission layout bound to its view model,
 * full screen and fixed to portrait.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using MvvmCross.Platforms.Android.Views;

using Solvonix.Core;

namespace Solvonix.Droid
{
    [Activity(Theme = "@style/MyTheme.Fullscreen", ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PushNotificationsPermissionsActivity : MvxActivity<PushNotificationsPermissionsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.view_push_notification_permissions);
        }
    }
}
