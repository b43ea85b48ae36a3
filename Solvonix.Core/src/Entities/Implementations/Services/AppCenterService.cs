/*
 * Sends analytics events and error reports to App Center, attaching a "Connection Type" property
 * built from the device's current connection profiles. Two public flags gate every logging call,
 * so nothing is sent until StartAnalyticsServiceAsync has started the SDK and set them, or a
 * caller sets them directly. StopAnalyticsServiceAsync disables both SDK modules. The HTTP
 * tracking helpers route through LogEvent and share its gating and property handling.
 */
using System;
using Solvonix.Core.Entities.Interfaces.Services;
using System.Threading.Tasks;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using Solvonix.Core.Entities.Extensions;

namespace Solvonix.Core.Entities.Implementations.Services
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    public class AppCenterService : IAnalyticsService
    {
        /// <summary>
        /// Property key appended to every event and error by AddConnectionType; a caller dictionary
        /// that already has this key makes logging throw.
        /// </summary>
        private const string ConnectionType = "Connection Type";
        public bool IsAnalyticsEnabled { get; set; }
        public bool IsCrashReportingEnabled { get; set; }

        public void LogEvent(string eventName, Dictionary<string, string> properties)
        {
            if (!IsAnalyticsEnabled)
                return;

            AddConnectionType(ref properties);
            Analytics.TrackEvent(eventName, properties);
        }

        public void LogEvent(string eventName, string key, string value = null)
        {
            if (!IsAnalyticsEnabled)
                return;

            // A null value is stored as an empty string. A null key still makes the dictionary
            // initializer throw ArgumentNullException.
            if (value == null)
                value = string.Empty;

            var properties = new Dictionary<string, string>
            {
                { key, value }
            };

            AddConnectionType(ref properties);
            Analytics.TrackEvent(eventName, properties);
        }

        public void LogException(Exception ex, Dictionary<string, string> properties)
        {
            if (!IsCrashReportingEnabled)
                return;

            AddConnectionType(ref properties);
            Crashes.TrackError(ex, properties);
        }

        /// <summary>
        /// Re-sends the previous session's crash as a handled error. It stops early if crash
        /// reporting is off, no crash occurred, or no report is available. This path adds no
        /// connection type property.
        /// </summary>
        public async Task ReportLastCrashAsync()
        {
            if (!IsCrashReportingEnabled)
                return;

            var didAppCrash = await Crashes.HasCrashedInLastSessionAsync();

            if (!didAppCrash)
                return;

            var crashReport = await Crashes.GetLastSessionCrashReportAsync();

            if (crashReport == null)
                return;

            var details = new Dictionary<string, string> {
                {"OS", crashReport.Device.OsName},
                {"OSVersion", crashReport.Device.OsVersion},
                {"DeviceModel", crashReport.Device.Model},
                {"AppErrorTime", crashReport.AppErrorTime.ToString()},
            };

            // The stack trace becomes the exception message, because only the crash report's text
            // is available here.
            Crashes.TrackError(new System.Exception(crashReport.StackTrace), details);
        }

        public async Task StartAnalyticsServiceAsync(string secretKey)
        {
            // && binds tighter than ||, so this returns when both flags are already true or when
            // the key is blank.
            if (IsAnalyticsEnabled && IsCrashReportingEnabled || secretKey.IsBlank())
                return;

            // Any exception ends the attempt silently, leaving the flags at whatever values they
            // held when it was thrown.
            try
            {
                AppCenter.Start(secretKey, typeof(Analytics), typeof(Crashes));

                // The SDK may have persisted a disabled state, so the flags are read back from it
                // before deciding what to enable.
                IsAnalyticsEnabled = await Analytics.IsEnabledAsync();
                IsCrashReportingEnabled = await Crashes.IsEnabledAsync();

                if (IsAnalyticsEnabled && IsCrashReportingEnabled)
                    return;

                if(!IsAnalyticsEnabled)
                    await Analytics.SetEnabledAsync(true);

                if(!IsCrashReportingEnabled)
                    await Crashes.SetEnabledAsync(true);

                // Reached only after both modules have been switched on, so both flags can be set
                // without querying again.
                IsAnalyticsEnabled = IsCrashReportingEnabled = true;
            }
            catch(Exception)
            {
            }
        }

        public async Task StopAnalyticsServiceAsync()
        {
            // The current SDK state is read first so that only enabled modules are switched off.
            IsAnalyticsEnabled = await Analytics.IsEnabledAsync();
            if (IsAnalyticsEnabled)
                await Analytics.SetEnabledAsync(false);

            IsCrashReportingEnabled = await Crashes.IsEnabledAsync();
            if (IsCrashReportingEnabled)
                await Crashes.SetEnabledAsync(false);
        }

        public void SetUserId(string userId)
        {
            AppCenter.SetUserId(userId);
        }

        public void TrackNetworkFailure(string url, string httpMethod, long startTime, bool isTimeout)
        {
            // Because this goes through LogEvent, it is skipped when analytics is off. A startTime
            // of 1500 is sent as "1500", and isTimeout is sent as "True" or "False".
            LogEvent("Network Failure", new Dictionary<string, string>
            {
                { "Url", url }, { "Method", httpMethod }, { "Start Time", startTime.ToString() }, { "Timeout", isTimeout.ToString() }
            });
        }

        public void TrackHttpTransaction(string url, string httpMethod, int statusCode, long startTime)
        {
            LogEvent("Http Transaction", new Dictionary<string, string>
            {
                { "Url", url }, { "Method", httpMethod }, { "Status Code", statusCode.ToString() }, { "Start Time", startTime.ToString() }
            });
        }

        #region private methods
        /// <summary>
        /// ref replaces the argument with a copy (a new dictionary for null), so the tracking call
        /// always gets a non-null map that holds the connection entry.
        /// </summary>
        void AddConnectionType(ref Dictionary<string, string> properties)
        {
            properties = new Dictionary<string, string>(properties ?? new Dictionary<string, string>());

            // Dictionary.Add throws if the caller already supplied a "Connection Type" key. The
            // entry goes into the copy, so the caller's dictionary is left as it was.
            properties.Add(ConnectionType, ConnectionTypesAsString());
        }

        string ConnectionTypesAsString()
        {
            // The profiles are copied to a list so that Any, Last and the loop all enumerate the
            // same snapshot.
            var conns = Connectivity.ConnectionProfiles.ToList();

            if (!conns.Any())
                return string.Empty;

            var sb = new StringBuilder();

            foreach (var conn in conns)
            {
                sb.Append(conn.ToString());
                // The separator goes after every profile except the final one, so [WiFi, Cellular]
                // yields "WiFi, Cellular".
                if (conn != conns.Last())
                {
                    sb.Append(", ");
                }
            }

            return sb.ToString();
        }
        #endregion
    }
}
