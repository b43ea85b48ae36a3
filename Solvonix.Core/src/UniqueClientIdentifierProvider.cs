using System;
using Solvonix.SAL;

namespace Solvonix.Core
{
    /// <summary>
    /// The identifiers and client facts the SAL sends with each call: the install's client and
    /// analytics ids (made once, then kept), the last session time, the OS, the app version and a user
    /// agent built from them.
    /// </summary>
    public class UniqueClientIdentifierProvider : IUniqueClientIdentifierProvider
    {
        readonly IPlatformService _platformService;

        public UniqueClientIdentifierProvider(IPlatformService platformService)
        {
            _platformService = platformService;
        }

        public string GetClientUniqueId()
        {
            if (Settings.UniqueClientIdentifier == Guid.Empty)
            {
                Settings.UniqueClientIdentifier = Guid.NewGuid();
            }
            return Settings.UniqueClientIdentifier.ToString();
        }

        public string GetAnalyticsUniqueId()
        {
            if (Settings.UniqueAnalyticsIdentifier == Guid.Empty)
            {
                Settings.UniqueAnalyticsIdentifier = Guid.NewGuid();
            }
            return Settings.UniqueAnalyticsIdentifier.ToString();
        }

        public string GetClientLastSessionDTS() => Settings.ClientLastDTS;

        public string GetClientOSType() => Settings.ClientOSType;

        public string GetClientVersionNumber() => _platformService.GetDeviceInfo().ApplicationVersion;

        /// <summary>
        /// E.g. "Solvonix/5.2.0 (Android 13; Pixel 7)".
        /// </summary>
        public string GetAppUserAgent()
        {
            var device = _platformService.GetDeviceInfo();
            return $"Solvonix/{device.ApplicationVersion} ({device.Platform} {device.DeviceOSVersion}; {device.DeviceModel})";
        }
    }
}
