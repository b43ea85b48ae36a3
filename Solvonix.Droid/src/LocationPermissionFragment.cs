/*
 * Though it is named as a fragment, this is an activity. It shows the location permissions layout
 * full screen, locked to portrait, and bound to the location permissions view model.
 */
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Views;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Orientation changes are declared as handled, so rotating the device does not recreate the
    /// activity.
    /// </summary>
    [Activity(Theme = "@style/MyTheme.Fullscreen", ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LocationPermissionFragment : MvxActivity<LocationPermissionsViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FragmentLocationPermissions);
        }
    }
}
