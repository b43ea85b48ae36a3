/*
 * Records analytics events and page views only as warning-level entries tagged "[Analytics]"
 * through the injected logger.
 */
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class AnalyticsService : IAnalyticsService
    {
        readonly ILogger _logger;
        public AnalyticsService(ILogger logger)
        {
            _logger = logger;
        }
        public void TrackEvent(string eventCategory, string eventToTrack, string eventParam = null)
        {
            // A null eventParam leaves the params part empty, because string concatenation treats
            // null as an empty string.
            _logger.Warn("[Analytics]", "category:" + eventCategory + ", evemt:" + eventToTrack + ", parms" + eventParam);
        }
        public void TrackPage(string PageNameToTrack)
        {
            _logger.Warn("[Analytics]", "Page:" + PageNameToTrack);
        }
    }
}
