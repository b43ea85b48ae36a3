/*
 * Classifies how the app was launched; NotLaunched is zero, so it is the default.
 */
namespace Solvonix.Core
{
    public enum AppLaunchTypes
    {
        NotLaunched,
        Local,
        Remote,
        Silent
    }
}
