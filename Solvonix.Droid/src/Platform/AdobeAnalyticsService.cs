/*
 * Forwards a named analytics action to the Adobe mobile core SDK through ACPCore.TrackAction,
 * passing an empty dictionary instead of null when the caller gives no context data.
 */
using System.Collections.Generic;
using Com.Adobe.Marketing.Mobile;
using Solvonix.Core.Entities.Interfaces.Services;

namespace Solvonix.Droid.Platform
{
    public class AdobeAnalyticsService : IAdobeAnalyticsService
    {
        public void TrackAction(string eventName, Dictionary<string, string> data)
        {
            if (data == null)
            {
                data = new Dictionary<string, string>();
            }
            ACPCore.TrackAction(eventName, data);
        }
    }
}
