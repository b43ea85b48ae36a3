/*
 * Gives the two location permission kinds explicit values, so their numbers stay fixed if the
 * members are reordered.
 */
namespace Solvonix.Core
{
    public enum LocationPermissionType
    {
        LocationWhenInUse = 14,
        LocationAlways = 13
    }
}
