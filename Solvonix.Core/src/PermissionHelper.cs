/*
 * Checks and requests runtime permissions along two routes: location permissions go through the
 * location permission service, and all others go through the cross-platform permissions plugin.
 * After each request, a per-permission "has been requested" dictionary is saved in Settings. That
 * dictionary is later read to predict whether the OS will still show its own prompt. When it
 * won't, or the permission is disabled, the user gets a confirm dialog that can open the device
 * settings. A separate saved flag makes the first when-in-use location request skip the status
 * check. Services are resolved from the IoC container on each use.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    /// <summary>
    /// Helper class that will check if the user has granted a certain permission, and will request
    /// the permission if needed
    /// </summary>
    public static class PermissionHelper
    {
        #region Properties

        /// <summary>
        /// Resolved from the container on every access rather than stored once.
        /// </summary>
        static IPlatformService _platformService => Mvx.IoCProvider.Resolve<IPlatformService>();
        static ILocationPermissionsService _locationPermissionService => Mvx.IoCProvider.Resolve<ILocationPermissionsService>();

        #endregion

        #region Methods

        #region Set Permission Has Been Requested

        /// <summary>
        /// Returns false when the saved dictionary is null or has no entry, so only a stored true
        /// counts as requested.
        /// </summary>
        static bool GetPermissionHasBeenRequested(Permission permission)
        {
            if (Settings.PermissionHasBeenRequested?.ContainsKey(permission) != true)
            {
                return false;
            }
            
            return Settings.PermissionHasBeenRequested[permission];
        }

        /// <summary>
        /// Updates the saved dictionary, or a new one if none exists yet, and assigns it back to
        /// Settings so the change is stored.
        /// </summary>
        static void SetPermissionHasBeenRequested(Permission permission, bool hasBeenRequested)
        {
            var permissions = Settings.PermissionHasBeenRequested ?? new System.Collections.Generic.Dictionary<Permission, bool>();
            permissions[permission] = hasBeenRequested;
            Settings.PermissionHasBeenRequested = permissions;
        }

        public static void ResetPermissionHasBeenRequested(Permission permission)
        {
            SetPermissionHasBeenRequested(permission, false);
        }

        #endregion

        #region Get/Request Permission

        /// <summary>
        /// Location, LocationAlways and LocationWhenInUse are rejected here; their status comes
        /// from GetLocationPermissionStatus through the location service instead.
        /// </summary>
        public static async Task<PermissionStatus> GetNonLocationPermissionStatus(Permission permission)
        {
            if (IsLocationPermission(permission))
            {
                throw new Exception("GetNonLocationPermissionStatus cannot be used for location-related permissions");
            }

            return await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
        }

        public static async Task<LocationPermissionStatus> GetLocationPermissionStatus(LocationPermissionType permission)
        {
            var status = await _locationPermissionService.CheckPermissionAsync(permission);

            //temporarily show location permission dialog until successful service request
            if (permission == LocationPermissionType.LocationWhenInUse && !Settings.HasLocationWhenInUsePermissionEverBeenRequested && status == LocationPermissionStatus.Granted)
            {
                // A granted when-in-use status is reported this way until
                // RequestLocationPermission has set the saved flag, so callers still run the
                // request flow once.
                status = LocationPermissionStatus.WhileInUseGrantedButShouldRequestAgain;
            }

            return status;
        }

        /// <summary>
        /// The prompt prediction is taken before the request and before the flag is set at the end;
        /// computed afterwards, it would always see the permission as already requested.
        /// </summary>
        public static async Task<PermissionStatus> RequestNonLocationPermission(Permission permission, bool forceSettingsMessageIfNotGranted = false, string overrideUpdateSettingsMessage = null, string overrideUpdateSettingsTitle = null, Action stopBusyOverlay = null)
        {
            if (IsLocationPermission(permission))
            {
                throw new Exception("RequestNonLocationPermission cannot be used for location-related permissions");
            }

            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
            var userWillGetPrompted = await UserWillGetPermissionPrompt(permission);

            //if the permission hasn't been granted
            if (status != PermissionStatus.Granted)
            {
                // The busy overlay is stopped only when a system request is about to be made.
                stopBusyOverlay?.Invoke();
                var results = await CrossPermissions.Current.RequestPermissionsAsync(permission);
                // If the results are null or lack this permission, the status read before the
                // request is kept.
                if (results?.ContainsKey(permission) == true)
                {
                    status = results[permission];
                }
            }

            //If it's still not OK, and it's been disabled at the app level, take the user to settings
            if (status == PermissionStatus.Disabled)
            {
                // For Permission.Camera the defaults are "Please enable the camera permission for
                // Solvonix in your device settings." and "Camera is disabled".
                var message = overrideUpdateSettingsMessage ?? "Please enable the " + permission.ToString().ToLowerInvariant() + " permission for Solvonix in your device settings.";
                var title = overrideUpdateSettingsTitle ?? $"{permission} is disabled";
                await ShowSettingsMessage(permission, message, title, PlatformSettingSection.LocationServices);
            }
            else if (status != PermissionStatus.Granted)
            {
                // For denied or other non-granted states, the settings dialog appears only when
                // forced or when the earlier check predicted that no system prompt would appear.
                if (forceSettingsMessageIfNotGranted || !userWillGetPrompted)
                {
                    await ShowSettingsMessage(permission, overrideUpdateSettingsMessage, overrideUpdateSettingsTitle);
                }
            }

            // Set on every path that reaches here, granted or not, so later prompt predictions
            // treat this permission as asked before.
            SetPermissionHasBeenRequested(permission, true);
            return status;
        }

        /// <summary>
        /// Null message or title fall back to generic text; returns true and opens the given
        /// settings section only when the user picks "Settings".
        /// </summary>
        public static async Task<bool> ShowSettingsMessage(Permission permission, string message = null, string title = null, PlatformSettingSection settingsSection = PlatformSettingSection.ApplicationSettings)
        {
            message = message ?? "You can enable this feature in settings";
            title = title ?? "Unable to access " + permission.ToString().ToLowerInvariant();
            // Awaits the user's choice; the method does not return until the dialog is closed.
            var goToSettings = await UserDialogs.Instance.ConfirmAsync(message, title, "Settings");

            if (goToSettings)
            {
                _platformService.OpenSettings(settingsSection);
            }

            return goToSettings;
        }
        #endregion

        #region Request Location Permission

        /// <summary>
        /// Passes false for cancelIfPreviouslyRequested, so an earlier request never stops this
        /// one; the message and title are shown only if location is disabled.
        /// </summary>
        public static Task RequestLocationWhenInUsePermission(bool showAdditionalAlertOnAndroid = true)
        {
            var message = "Solvonix uses your location to find stores near you and to help stores prepare pickup orders before your arrival.";
            var title = "Allow Solvonix to access your location";
            return RequestLocationPermission(
                LocationPermissionType.LocationWhenInUse,
                message,
                title,
                false,
                showAdditionalAlertOnAndroid);
        }

        public static Task RequestLocationAlwaysPermission(bool showAdditionalAlertOnAndroid = true)
        {
            var message = "Allow Solvonix to access your location so that we can be ready for you when you arrive for your curbside or in-store pickup order.";
            var title = "Allow Solvonix to access your location for faster pickup";
            return RequestLocationPermission(
                LocationPermissionType.LocationAlways,
                message,
                title,
                false,
                showAdditionalAlertOnAndroid);
        }

        /// <summary>
        /// The two strings are used only for the disabled-location dialog; a granted status, or a
        /// previous request with cancelIfPreviouslyRequested set, ends the method without
        /// prompting.
        /// </summary>
        static async Task RequestLocationPermission(LocationPermissionType permission,
                                                    string disabledPromptMessage,
                                                    string disabledPromptTitle,
                                                    bool cancelIfPreviouslyRequested = false,
                                                    bool showAdditionalAlertOnAndroid = true)
        {
            // Set this to TRUE until further service request
            var skipStatusCheck = false;
            // The first when-in-use call sets the saved flag and skips the status check, which
            // also ends the WhileInUseGrantedButShouldRequestAgain override in
            // GetLocationPermissionStatus.
            if (permission == LocationPermissionType.LocationWhenInUse && !Settings.HasLocationWhenInUsePermissionEverBeenRequested)
            {
                Settings.HasLocationWhenInUsePermissionEverBeenRequested = true;
                skipStatusCheck = true;
            }

            if (!skipStatusCheck)
            {
                // The cast lets location permissions share the same Permission-keyed requested
                // dictionary as other permissions.
                var hasBeenRequested = GetPermissionHasBeenRequested((Permission)permission);
                var status = await _locationPermissionService.CheckPermissionAsync(permission);

                if (status == LocationPermissionStatus.Granted || (hasBeenRequested && cancelIfPreviouslyRequested))
                {
                    return;
                }

                if (status == LocationPermissionStatus.Disabled)
                {
                    var locationSettingsChosen = await ShowSettingsMessage((Permission)permission, disabledPromptMessage, disabledPromptTitle, PlatformSettingSection.LocationServices);
                    // The flag is saved only when the user declines the dialog; choosing Settings
                    // leaves it unchanged.
                    if (!locationSettingsChosen)
                    {
                        SetPermissionHasBeenRequested((Permission)permission, true);
                    }
                    return;
                }
            }

            //requesting allow location services
            SetPermissionHasBeenRequested((Permission)permission, true);
            var confirmed = true;

            // On Android an explanatory confirm dialog comes first; if the user declines it, the
            // system request is skipped, although the requested flag is already saved.
            if (showAdditionalAlertOnAndroid && Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
            {
                confirmed = await UserDialogs.Instance.ConfirmAsync("This app collects location data while in use and from the background to improve arrival time accuracy for curbside pickup orders and to help you find nearby Solvonix store locations.", "Location Permission", "Ok");
            }

            //necesary because permission requests will not show if there is an open Dialog
            if (confirmed)
            {
                // Any exception from the request is caught and discarded, so the returned task
                // completes normally.
                try
                {
                    await _locationPermissionService.RequestPermissionAsync(permission);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Never requested before: true. Requested before on iOS: false. Requested before on
        /// Android: the plugin's rationale check decides. Any other platform: true.
        /// </summary>
        private static async Task<bool> UserWillGetPermissionPrompt(Permission permission)
        {
            var hasBeenRequested = GetPermissionHasBeenRequested(permission);
            var deviceInfo = _platformService.GetDeviceInfo();
            if (hasBeenRequested)
            {
                if (deviceInfo.Platform == Platform.iOS)
                {
                    return false;
                }
                else if (deviceInfo.Platform == Platform.Android)
                {
                    return await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(permission);
                }
            }

            return true;
        }

        /// <summary>
        /// Exactly these three values go through the location routes; every other Permission is
        /// handled by the plugin directly.
        /// </summary>
        static bool IsLocationPermission(Permission permission)
        {
            return permission == Permission.Location || permission == Permission.LocationAlways || permission == Permission.LocationWhenInUse;
        }
        #endregion

        #endregion
    }
}
