using Solvonix.Core.Entities.Models.Tracking;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface ITrackingService
    {
        /// <summary>
        /// Events also go to Mixpanel unless shouldTrackInMixpanel is set to false, and to Branch
        /// when sendToBranch is set.
        /// </summary>
        void PostTrackingEvent(TrackingEvent trackingEvent, bool shouldTrackInMixpanel = true, bool sendToBranch = false);
    }
}
