/*
 * Loads configuration values from a JSON file embedded in the Solvonix.Core assembly and exposes
 * them as static properties. Init must run before any of those properties are read, since until
 * then each one keeps its default value. Init first records app, device and version details, then
 * pulls each value through the private Settings instance. That instance is created on first use
 * and parses the resource once. Lookups go through a string indexer that accepts colon-separated
 * paths into nested JSON objects.
 */
using Newtonsoft.Json.Linq;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core.Entities.Implementations.Configuration
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
    public class AppSettings
    {
        /// <summary>
        /// Holds the instance behind Settings; it is created once and then reused for every lookup.
        /// </summary>
        private static AppSettings _instance;
        private const string Namespace = "Solvonix.Core";
        private const string FileName = "appsettings.json";
        /// <summary>
        /// Parsed root of the embedded JSON. It stays null when the resource is missing or cannot
        /// be parsed, and in that case every indexer lookup returns an empty string.
        /// </summary>
        private readonly JObject _secrets;

        public static int NeedsToRefreshTimeInSeconds { get; private set; }
        public static string AppUserAgent { get; private set; }
        public static string ClientVersionNumber { get; private set; }
        public static string OsType { get; private set; }
        public static string UniqueClientIdentifier { get; private set; }

        //Api Configurations
        public static ApiConfig ApiConfig { get; private set; }
        public static string AndroidGoogleSignInClientId { get; private set; }
        public static string AppleGoogleSignInClientId { get; private set; }
        public static string QuaviLiaAndroidToken { get; private set; }
        public static string QuaviLiaIOSToken { get; private set; }
        public static string BranchIOKey { get; private set; }
        public static string ApplePayMerchantId { get; private set; }
        /// <summary>
        /// Computed on each read rather than set by Init. It is true only on Android with a major
        /// OS version of 13 or higher.
        /// </summary>
        public static bool IsAndroid13OrGreater => 
            Device.RuntimePlatform == Device.Android && DeviceInfo.Version.Major >= 13;

        //EPS
        public static string QuaviLiaAPIToken { get; private set; }
        public static string ApplePayAciMerchantId { get; private set; }

        //Auth0
        public static Auth0Config Auth0Config { get; private set; }

        //Analytics
        public static string AdobeAnalyticsKey { get; private set; }

        public static string NewRelicIOSKey { get; private set; }
        public static string NewRelicAndroidKey { get; private set; }

        public static void Init()
        {
            try
            {
                AppUserAgent = $"Solvonix/{AppInfo.VersionString} ({DeviceInfo.Platform} {DeviceInfo.VersionString}; {DeviceInfo.Model})";
                ClientVersionNumber = AppInfo.VersionString;
                // A new GUID is made on every Init call, so calling Init again changes this
                // identifier.
                UniqueClientIdentifier = Guid.NewGuid().ToString("D");
                OsType = DeviceInfo.Platform.ToString();
                // 300 seconds, which is five minutes.
                NeedsToRefreshTimeInSeconds = 300;

                // A key absent from the JSON gives null here, and a missing or unreadable resource
                // gives empty strings. Either way the properties end up null or empty and Init
                // does not fail.
                ApiConfig = new ApiConfig
                {
                    Url = Settings["API_URL"],
                    AssetBucketUrl = Settings["ASSET_BUCKET_URL"],
                    WagUrl = Settings["WAG_URL"],
                    Headers = new Dictionary<string, string>
                    {
                        { "mule_client_id", Settings["MULE_CLIENT_ID"] },
                        { "mule_client_secret", Settings["MULE_CLIENT_SECRET"] }
                    },
                    OAuthResourceClientId = Settings["OAUTH_RESOURCE_CLIENT_ID"],
                    OAuthHeaders = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("grant_type", "client_credentials"),
                        new KeyValuePair<string, string>("client_id", Settings["OAUTH_CLIENT_ID"]),
                        new KeyValuePair<string, string>("client_secret", Settings["OAUTH_CLIENT_SECRET"])
                    },
                    WebEpsCompanyNumber = Settings["WEB_EPS_COMPANY_NUMBER"].ParseInt(0),
                    WebEpsStoreNumber = Settings["WEB_EPS_STORE_NUMBER"].ParseNullableInt(),
                    WebEpsApiKey = Settings["WEB_EPS_API_KEY"],
                    WebEpsApiSecret = Settings["WEB_EPS_API_SECRET"]
                };

                AndroidGoogleSignInClientId = Settings["ANDROID_GOOGLE_SIGN_IN_KEY"];
                AppleGoogleSignInClientId = Settings["APPLE_GOOGLE_SIGN_IN_KEY"];
                QuaviLiaAndroidToken = Settings["QUAVILIA_ANDROID_KEY"];
                QuaviLiaIOSToken = Settings["QUAVILIA_IOS_KEY"];
                BranchIOKey = Settings["BRANCH_IO_KEY"];
                ApplePayMerchantId = Settings["APPLE_PAY_MERCHANT_ID"];
                QuaviLiaAPIToken = Settings["QUAVILIA_API_TOKEN"];
                ApplePayAciMerchantId = Settings["APPLE_PAY_ACI_MERCHANT_ID"];

                Auth0Config = new Auth0Config
                {
                    Auth0AccountLinkUrl = Settings["AUTH_0_ACCOUNT_LINK_URL"],
                    Auth0Audience = Settings["AUTH_0_AUDIENCE"],
                    Auth0ClientId = Settings["AUTH_0_CLIENT_ID"],
                    Auth0Domain = Settings["AUTH_0_DOMAIN"],
                    Auth0EmailEncryptKey = Settings["AUTH_0_EMAIL_ENCRYPT_KEY"],
                    Auth0Scopes = Settings["AUTH_0_SCOPES"],
                    Auth0ClientSecret = Settings["AUTH_0_CLIENT_SECRET"]
                };
           
                AdobeAnalyticsKey = Settings["ADOBE_ANALYTICS_KEY"];
                NewRelicIOSKey = Settings["NEWRELIC_IOS_KEY"];
                NewRelicAndroidKey = Settings["NEWRELIC_ANDROID_KEY"];
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, so it reaches the caller of Init. Properties
                // assigned before the failure keep their new values.
                throw;
            }
        }

        private AppSettings()
        {
            try
            {
                var assembly = typeof(AppSettings).GetTypeInfo().Assembly;
                // The resource name is the namespace constant joined to the file name, so the file
                // is looked up as "Solvonix.Core.appsettings.json".
                var stream = assembly.GetManifestResourceStream($"{Namespace}.{FileName}");

                // Without the resource the constructor returns early and _secrets stays null.
                if (stream == null) return;
                using var reader = new StreamReader(stream);
                var json = reader.ReadToEnd();
                _secrets = JObject.Parse(json);
            }
            catch (Exception)
            {
                return;
            }
        }

        private static AppSettings Settings => _instance ??= new AppSettings();

        /// <summary>
        /// Resolves a path such as "A:B" by indexing _secrets with the first segment and then with
        /// each later segment in turn. Once a segment is not found the token stays null and null is
        /// returned. Any exception, including one caused by a null _secrets, returns an empty
        /// string instead.
        /// </summary>
        private string this[string name]
        {
            get
            {
                try
                {
                    var nameParts = name.Split(':');
                    var token = _secrets[nameParts[0]];

                    for (var i = 1; i < nameParts.Length; i++)
                    {
                        token = token != null ? token[nameParts[i]] : null;
                    }

                    // Tokens that are objects or numbers are returned as the text from their
                    // ToString call.
                    return token != null ? token.ToString() : null;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }
    }
}
