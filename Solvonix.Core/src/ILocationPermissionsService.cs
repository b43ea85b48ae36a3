/*
 * Checks or requests location permission for a given LocationPermissionType, both asynchronously.
 */
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface ILocationPermissionsService
    {
        Task<LocationPermissionStatus> CheckPermissionAsync(LocationPermissionType locationPermissionType);
        Task RequestPermissionAsync(LocationPermissionType locationPermissionType);
    }
}
