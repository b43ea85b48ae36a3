/*
 * Lists location permission states, including a separate state for a while-in-use grant that
 * should be requested again.
 */
namespace Solvonix.Core
{
    public enum LocationPermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted,
        WhileInUseGrantedButShouldRequestAgain
    }
}
