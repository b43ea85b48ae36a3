/*
 * Decides whether to show the iOS activity-tracking permission screen. It resolves the platform
 * service from the MvvmCross container and checks the OS version, a stored flag for whether the
 * user has already dealt with the prompt, and whether the permission view model is already active.
 * If all of these allow it, it navigates to that view model.
 */
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public static class ActivityTrackingHelpers
    {
        public static async Task ShowIosActivityTrackingIfRequiredAsync()
        {
            Mvx.IoCProvider.TryResolve(out IPlatformService platformService);
            if ((platformService.GetDeviceInfo().Platform == Platform.iOS && Xamarin.Essentials.DeviceInfo.Version.Major > 14 ||
                 Xamarin.Essentials.DeviceInfo.Version.Major == 14 && Xamarin.Essentials.DeviceInfo.Version.Minor >= 5) &&
                !Settings.UserHasInteractedWithActivityPrompt &&
                !ActivityTrackingPermissionViewModel.IsActive)
            {
                Mvx.IoCProvider.TryResolve(out IMvxNavigationService navService);
                await navService?.Navigate<ActivityTrackingPermissionViewModel>();
            }
        }
    }
}
