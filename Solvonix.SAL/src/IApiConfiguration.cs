/*
 * Groups endpoint settings: IApiConfig holds one endpoint's settings, IApiConfiguration bundles
 * the configs in use with a default timeout and a bootstrap delegate, and IApiEnvironments exposes
 * one IApiConfig per named environment.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.SAL
{
    public interface IApiConfig
    {
        string Url { get; }
        string AssetBucketUrl { get; }
        string WagUrl { get; }
        Dictionary<string, string> Headers { get; }
        AuthCredentials AuthCredentials { get; }
        bool IsOnPremUrl { get; }
        IWebEPSConfigurationProvider FenviviaConfig { get; }
    }

    public interface IApiConfiguration
    {
        IApiConfig APIConfiguration { get; }
        IApiConfig GoogleApiUrl { get; }
        IApiConfig UserGeneratedContentUrl { get; }
        TimeSpan DefaultTimeout { get; }

        /// <summary>
        /// Bootstrap is exposed as an Action property rather than a method, so a caller reads the
        /// delegate and then invokes it.
        /// </summary>
        Action Bootstrap { get; }
    }

    public interface IApiEnvironments
    {
        IApiConfig DEV { get; }
        IApiConfig FT1 { get; }
        IApiConfig FT2 { get; }
        IApiConfig PF2 { get; }
        IApiConfig PRD { get; }
        IApiConfig PRO { get; }
    }
}
