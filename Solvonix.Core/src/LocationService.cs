/*
 * Returns the device's last known latitude and longitude, or null. It first checks when-in-use
 * location permission, can ask for it, and returns null unless the status ends up granted or the
 * when-in-use-but-ask-again status. It then reads the cached location from Xamarin.Essentials,
 * with one retry after a null result or an exception.
 */
using System;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class LocationService : ILocationService
    {
        private readonly ILogger _logger;
        private readonly IPlatformService _platformService;

        public LocationService(ILogger logger, IPlatformService platformService)
        {
            _logger = logger;
            _platformService = platformService;
        }

        public async Task<Coordinates> GetCurrentLocationAsync(bool promptIfPermissionsNotGranted = false, bool showAdditionalAlertOnAndroid = true)
        {
            Coordinates coordinate = null;
            var permission = await PermissionHelper.GetLocationPermissionStatus(LocationPermissionType.LocationWhenInUse);

            // An already granted status skips both the prompt and the second status check.
            if (permission != LocationPermissionStatus.Granted)
            {
                if (promptIfPermissionsNotGranted)
                {
                    try
                    {
                        // Any failure while requesting or rereading the status is treated as no
                        // location and returns null instead of throwing.
                        await PermissionHelper.RequestLocationWhenInUsePermission(showAdditionalAlertOnAndroid);
                        permission = await PermissionHelper.GetLocationPermissionStatus(LocationPermissionType.LocationWhenInUse);
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }

                //On iOS, calling iPermission.CheckPermissionStatusAsync again after it was originally granted incorrectly returns a denied status
                //https://github.com/jamesmontemagno/PermissionsPlugin/issues/107
                if (permission != LocationPermissionStatus.Granted && permission != LocationPermissionStatus.WhileInUseGrantedButShouldRequestAgain)
                {
                    return null;
                }
            }

            {
                int retry = 1;
                // retry starts at 1 and must stay below 3, so there are at most two attempts; a
                // non-null coordinate ends the loop after the first.
                while (coordinate == null && retry < 3)
                {
                    try
                    {
                        // The last known location can be null when no fix is cached; that counts
                        // as a miss and the loop tries again.
                        var location = await Xamarin.Essentials.Geolocation.GetLastKnownLocationAsync();
                        if (location != null)
                        {
                            coordinate = new Coordinates()
                            {
                                Latitude = location.Latitude,
                                Longitude = location.Longitude
                            };
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are only logged as warnings, so if both attempts fail the method
                        // returns null.
                        _logger.Warn("GetCurrentLocationAsync", e.Message);
                    }

                    retry++;
                }
            }

            return coordinate;
        }
    }
}
