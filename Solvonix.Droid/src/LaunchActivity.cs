/*
 * Splash activity bound to LaunchViewModel, using NoHistory so it leaves no back stack entry. It
 * passes permission results straight to the permissions plugin.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using MvvmCross.Platforms.Android.Views;
using Solvonix.Core;
using Android.App;
using Android.Content.PM;
using Plugin.Permissions;

namespace Solvonix.Droid
{
    [Activity(Label = "Solvonix app loading screen",
              NoHistory = true,
              Theme = "@style/SplashTheme")]
    public class LaunchActivity : MvxActivity<LaunchViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
