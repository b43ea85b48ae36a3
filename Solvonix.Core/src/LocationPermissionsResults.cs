/*
 * Carries a single flag telling whether location permission was allowed.
 */
namespace Solvonix.Core
{
    public class LocationPermissionsResults
    {
        public bool DoAllow { get; set; }
    }
}
