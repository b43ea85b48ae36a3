using System;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IAnalyticsService
    {
        /// <summary>
        /// LogEvent has two overloads: one takes a property dictionary, the other a single key with
        /// an optional value that defaults to null.
        /// </summary>
        void LogEvent(string eventName, Dictionary<string, string> properties);

        void LogEvent(string eventName, string key, string value = null);

        void LogException(Exception ex, Dictionary<string, string> properties = null);

        void SetUserId(string userId);

        /// <summary>
        /// Failure and transaction tracking both take the url, the HTTP method and a long start
        /// time; transactions add the status code, failures a timeout flag.
        /// </summary>
        void TrackNetworkFailure(string url, string httpMethod, long startTime, bool isTimeout);

        void TrackHttpTransaction(string url, string httpMethod, int statusCode, long startTime);
    }
}
