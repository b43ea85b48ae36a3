/*
 * Holds WebEPS company, store and API key values fixed at construction, and derives two time
 * values on each read: the local UTC offset as a signed hours:minutes string, and a request
 * expiration 45 seconds after the current UTC time. Only subclasses can change the stored values,
 * through the protected setters.
 */
using System;

namespace Solvonix.SAL
{
public class WebEPSConfig : IWebEPSConfigurationProvider
{
        public int WebEpsCompanyNumber { get; protected set; }

        public int? WebEpsStoreNumber { get; protected set; }

        public string WebEpsApiKey { get; protected set; }

        public string WebEpsApiSecret { get; protected set; }

        public string WebEpsLocalTimeOffset
        {
            get { return GetRequestOffset(); }
        }

        public float WebEpsDefaultTimeoutSeconds
        {
            get { return 45.0f; }
        }

        public WebEPSConfig(int companyNumber, int? storeNumber, string apiKey, string apiSecret)
        {
            WebEpsCompanyNumber = companyNumber;
            WebEpsStoreNumber = storeNumber;
            WebEpsApiKey = apiKey;
            WebEpsApiSecret = apiSecret;
        }

        public DateTime GetRequestExpirationDateTimeUTC()
        {
            // calculate the request expiration UTC time based on the default timeout
            return DateTime.UtcNow.AddSeconds(WebEpsDefaultTimeoutSeconds);
        }

        /// <summary>
        /// TimeSpan's "c" format gives "-07:00:00" west of UTC and "05:30:00" east of it, with no
        /// plus sign; cutting at the last colon drops the seconds, giving "-07:00" and "05:30".
        /// </summary>
        private string GetRequestOffset()
        {
            // example: -07:00:00
            var timeOffsetHour = DateTimeOffset.Now.Offset.ToString("c");

            var lastColon = timeOffsetHour.LastIndexOf(':');

            // example: -07:00
            return timeOffsetHour.Remove(lastColon);
        }
    }
}
