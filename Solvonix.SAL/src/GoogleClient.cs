/*
 * Sends an address text to the Google endpoint set in configuration, limits the results to geocode
 * types, and returns the deserialized prediction result. Unlike the other clients, it derives from
 * BaseClient and builds its URI from Configuration.GoogleApiUrl rather than Client.BaseUrl.
 */
using Solvonix.DataObjects;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class GoogleClient : BaseClient, IGoogleClient
    {
        private string _googeApiKey = "***REMOVED***";

        public GoogleClient(
            IApiConfiguration confiuration, 
            ISecureAccessTokenStorageProvider secureStorage,
            IHttpClientHandlerProvider httpClientProvider,
            IUniqueClientIdentifierProvider uniqueClientIdProvider) : base (confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider) { }

        public async Task<GooglePredictionResult> GetGoogleGeocodeResultsAsync(string addressQuery)
        {
            var builder = new UriBuilder(Configuration.GoogleApiUrl.Url);
            // Every call sends three query parameters: the address as input, types=geocode, and
            // the key from _googeApiKey.
            builder.AppendQueryParameter("input", addressQuery);
            builder.AppendQueryParameter("types", "geocode");
            builder.AppendQueryParameter("key", _googeApiKey);

            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            var response = await Client.RequestAsync<GooglePredictionResult>(request, false);
            return response.Data;
        }
    }
}
