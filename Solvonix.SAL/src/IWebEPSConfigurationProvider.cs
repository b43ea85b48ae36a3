/*
 * Exposes the WebEPS company number and optional store number, the API key and secret, a local
 * time offset string and a UTC request expiration time.
 */
using System;

namespace Solvonix.SAL
{
    public interface IWebEPSConfigurationProvider
    {
        int WebEpsCompanyNumber { get; }
        int? WebEpsStoreNumber { get;  }
        string WebEpsApiKey { get;  }
        string WebEpsApiSecret { get;  }
        string WebEpsLocalTimeOffset { get; }
        DateTime GetRequestExpirationDateTimeUTC();
    }
}
