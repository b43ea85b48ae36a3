/*
 * Shows a success HUD with a caption over the activity that MvvmCross reports as topmost, then
 * dismisses it from a background task after about one second.
 */
using Android.App;
using AndroidHUD;
using MvvmCross;
using MvvmCross.Platforms.Android;
using Solvonix.Core;
using System.Threading.Tasks;

namespace Solvonix.Droid
{
    public class CustomOverlayService : ICustomOverlay
    {
        public CustomOverlayService()
        {
        }
        public void ShowSuccessWithTextUnderneath(string message)
        {
            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            AndHUD.Shared.ShowSuccessWithStatus(currentActivity, message, AndroidHUD.MaskType.Black);

            // The method returns at once; because the HUD is shared, an earlier call's timer can
            // close a HUD shown by a later call.
            Task.Run(async () => {
                await Task.Delay(1000);
                AndHUD.Shared.Dismiss();
            });
        }
    }
}
