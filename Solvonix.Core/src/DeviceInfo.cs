/*
 * Describes the running device and app build, with all values given to the constructor. It also
 * answers whether the device OS version reaches a given minimum.
 */
namespace Solvonix.Core
{
    public class DeviceInfo
    {
        public DeviceInfo(Platform platform, string appVersion, string buildNumber, string model, string deviceOsVersion)
        {
            Platform = platform;
            ApplicationVersion = appVersion;
            ApplicationBuildNumber = buildNumber;
            DeviceModel = model;
            DeviceOSVersion = deviceOsVersion;
        }

        public Platform Platform { get; set; }

        public string ApplicationVersion { get; set; }

        public string ApplicationBuildNumber { get; set; }

        public string DeviceModel { get; set; }

        public string DeviceOSVersion { get; set; }

        /**
         * Returns true if the device's OS version parses as a number that is
         * the same as or larger than the minVersion
         */
        public bool IncludesMinVersion(float minVersion)
        {
            float deviceOSVersion = 0f;
            bool includesMinVersion = false;

            // A version that does not parse as one float yields false. For example, "14.2" against
            // 14 gives true, while "14.2.1" fails to parse and gives false. As a float, "10.10"
            // becomes 10.1, which is below 10.2.
            if (float.TryParse(DeviceOSVersion, out deviceOSVersion))
            {
                includesMinVersion = (deviceOSVersion >= minVersion);
            }

            return includesMinVersion;
        }
    }
}
