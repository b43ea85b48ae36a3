using System.Collections.Generic;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IAdobeAnalyticsService
    {
        /// <summary>
        /// Takes an event name and a string-to-string data dictionary; it returns nothing, so the
        /// caller does not wait on it.
        /// </summary>
        void TrackAction(string eventName, Dictionary<string, string> data);
    }
}
