/*
 * Supplies what every API configuration shares: a 45-second default timeout, fixed bundle
 * identifiers, and slots for the main API config, a startup action and two fixed third-party
 * endpoints.
 */
using System;

namespace Solvonix.SAL
{
    public abstract class BaseApiConfiguration : IApiConfiguration
    {
        public const int DEFAULT_TIMEOUT_SEC = 45;

        public const string ConventionName = "Configuration";
        public const string IOSProductionBundleId = "com.solvonix.mobile";
        public const string AndroidProductionBundleId = "com.solvonix.mobile";

        public IApiConfig APIConfiguration { get; protected set; }
        public IApiConfig UserGeneratedContentUrl { get; internal set; } = UserGeneratedContentApi.Default;

        public virtual TimeSpan DefaultTimeout => TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SEC);
        /// <summary>
        /// Stays null unless a subclass sets it, as APIConfiguration does.
        /// </summary>
        public Action Bootstrap { get; protected set; }
        public IApiConfig GoogleApiUrl { get; internal set; } = GoogleApi.Default;
    }
}
