/*
 * Queries veterinary clinics, and the vets at one clinic, with GETs under Client.BaseUrl. It
 * passes caller-supplied query parameters through and returns the parsed body.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.SAL;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public class VeterinarianClient : BaseDynamicClient, IVeterinarianClient, IWCTokenClient
    {
        public VeterinarianClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        protected override bool RequiresAuth => true;

        /// <summary>
        /// Both URL properties are empty; each method appends its own path below Client.BaseUrl.
        /// </summary>
        public override string Url_OnPrem => "";

        public override string Url_OnCloud => "";

        public async Task<VetItemsResponse> GetClinicsAsync(Dictionary<string, object> queryParams)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(requestUri, $"/vets/vetclinics");
            RequestUtils.AppendQueryParameters(requestUri, queryParams);
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri.Uri);

            var response = await Client.RequestAsync<VetItemsResponse>(request, false);
            // Returns Data as parsed; a null response would throw here rather than return null.
            return response.Data;
        }

        /// <summary>
        /// queryParams defaults to null and is passed on to AppendQueryParameters unchanged.
        /// </summary>
        public async Task<ItemsResponse<Veterinarian>> GetClinicVetsAsync(int clinicId, Dictionary<string, object> queryParams = null)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            // The clinic id becomes a path segment, so clinic 42 requests /vets/vetnames/42.
            RequestUtils.AppendUrlSegment(requestUri, $"/vets/vetnames/{clinicId}");
            RequestUtils.AppendQueryParameters(requestUri, queryParams);
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri.Uri);

            // Results come wrapped in the generic ItemsResponse rather than a clinic-specific
            // type.
            var response = await Client.RequestAsync<ItemsResponse<Veterinarian>>(request, false);
            return response.Data;
        }
    }
}
