/*
 * Gives the outcome of IPlatformService.NavigateToLocationAsync. Failure is the zero default.
 */
namespace Solvonix.Core
{
    public enum NavigationResult
    {
        Failure,
        Success,
        EnablingMapsApp,
        DownloadingMapsApp        
    }
}
