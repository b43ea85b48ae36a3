/*
 * Base for clients whose service path depends on deployment. Its constructor chooses the on-prem
 * or cloud path and sets the rest client's timeout, auth requirement and base URL.
 */
using System;
using System.Globalization;
using System.Net.Http;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public abstract class BaseDynamicClient : BaseClient
    {
        /// <summary>
        /// These abstract members are read while this constructor runs, before any derived
        /// constructor body has run, so overrides must return values that need no derived fields.
        /// </summary>
        public abstract string Url_OnPrem { get; }
        public abstract string Url_OnCloud { get; }
        protected abstract bool RequiresAuth { get; }

        protected BaseDynamicClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) :
            base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
            // For example, with IsOnPremUrl false and Url_OnCloud "accessmanagement/", BaseUrl
            // becomes "{Url}/accessmanagement/".
            var endpoint = confiuration.APIConfiguration.IsOnPremUrl ? Url_OnPrem : Url_OnCloud;
            Client.DefaultTimeout = confiuration.DefaultTimeout;
            Client.RequiresAuth = RequiresAuth;
            Client.BaseUrl = new Uri($"{confiuration.APIConfiguration.Url}/{endpoint}");
        }

        protected void AddCoordinates(UriBuilder uriBuilder, Coordinates coordinates)
        {
            // Leaving out the coordinates adds no lat or lng parameters.
            if (coordinates == null)
                return;
            // ToString uses the invariant culture, so the decimal separator is the same on all
            // devices.
            RequestUtils.AppendQueryParameter(uriBuilder, "lat", coordinates.Latitude.ToString(CultureInfo.InvariantCulture));
            RequestUtils.AppendQueryParameter(uriBuilder, "lng", coordinates.Longitude.ToString(CultureInfo.InvariantCulture));
        }
    }
}
