/*
 * Outcome of a navigation. Failure is 0, so it is the default value.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum NavigationResult
    {
        Failure,
        Success,
        EnablingMapsApp,
        DownloadingMapsApp
    }
}
