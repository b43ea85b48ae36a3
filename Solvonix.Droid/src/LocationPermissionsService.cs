/*
 * Maps the app's location permission types and statuses onto those of Plugin.Permissions for
 * checking and requesting access.
 */
using System.Threading.Tasks;
using Solvonix.Core;
using Plugin.Permissions;

namespace Solvonix.Droid
{
	public class LocationPermissionsService : ILocationPermissionsService
	{
		public async Task<LocationPermissionStatus> CheckPermissionAsync(LocationPermissionType locationPermissionType)
		{
			// The type cast relies on the two enums sharing numeric values.
			var result = await CrossPermissions.Current.CheckPermissionStatusAsync((Plugin.Permissions.Abstractions.Permission)locationPermissionType);
			// The status is converted by name; a name with no match in LocationPermissionStatus
			// gives Unknown.
			return System.Enum.TryParse(result.ToString(), out LocationPermissionStatus status) ? status : LocationPermissionStatus.Unknown;
		}

		public Task RequestPermissionAsync(LocationPermissionType locationPermissionType)
		{
			return CrossPermissions.Current.RequestPermissionsAsync((Plugin.Permissions.Abstractions.Permission)locationPermissionType);
		}
	}
}
