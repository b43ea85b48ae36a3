/*
 * MvvmCross screen shown when there is no connection. Back cannot close it, and each time it
 * resumes it asks its view model whether it should close.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using MvvmCross.Platforms.Android.Views;

using Solvonix.Core;

namespace Solvonix.Droid
{
    [Activity(Theme = "@style/MyTheme.Fullscreen", ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class NoConnectionActivity : MvxActivity<NoConnectionViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.view_nonetworkscreen);
        }

        /// <summary>
        /// Empty override, so Back does nothing and the screen stays until the view model closes
        /// it.
        /// </summary>
        public override void OnBackPressed() { }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.CheckIfNeedsDismissal();
        }
    }
}
