/*
 * Holds the settings for reaching an API: three addresses, request headers, credentials, an
 * on-prem flag and a configuration provider. The constructor stores each argument as given,
 * without checks.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.SAL
{
    public class ApiConfig : IApiConfig
    {
        public String Url { get; set; }
        public String  AssetBucketUrl { get; set; }
        public String WagUrl { get; set; }
        /// <summary>
        /// Settable only in the constructor, like IsOnPremUrl and FenviviaConfig; the addresses and
        /// Headers stay writable.
        /// </summary>
        public AuthCredentials AuthCredentials { get; private set; }
        public bool IsOnPremUrl { get; private set; }

        /// <summary>
        /// The constructor always replaces this empty dictionary, so a null headers argument leaves
        /// Headers null.
        /// </summary>
        public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();

        public IWebEPSConfigurationProvider FenviviaConfig { get; private set; }

        public ApiConfig
            (
            string url,
            string assetBucketUrl,
            string wagUrl,
            Dictionary<string, string> headers,
            AuthCredentials authCredentials,
            bool isOnPrem,
            IWebEPSConfigurationProvider fenviviaConfig
        )
        {
            Url = url;
            AssetBucketUrl = assetBucketUrl;
            WagUrl = wagUrl;
            // Keeps the caller's dictionary object itself, so later edits through either reference
            // are shared.
            Headers = headers;
            AuthCredentials = authCredentials;
            IsOnPremUrl = isOnPrem;
            FenviviaConfig = fenviviaConfig;
        }
    }
}
