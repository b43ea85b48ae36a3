/*
 * Synchronous page and event tracking; eventParam is optional and defaults to null.
 */
namespace Solvonix.Core
{
    public interface IAnalyticsService
    {
        void TrackPage(string PageNameToTrack);
        void TrackEvent(string eventCategory, string eventToTrack, string eventParam = null);
    }
}
