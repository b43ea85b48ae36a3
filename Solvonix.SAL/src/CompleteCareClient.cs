/*
 * Wraps the authenticated complete-care endpoints: each method starts from Client.BaseUrl, appends
 * a version or action segment, sends one request through Client.RequestAsync and returns the
 * deserialized Data. The reads use GET under v3 or status, while dismissing an alert POSTs a JSON
 * body under v2. The methods share no state beyond the inherited Client, so they can be called in
 * any order.
 */
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    /// <summary>
    /// HttpClient Wrapper for the Complete Care api
    /// </summary>
    public class CompleteCareClient : BaseDynamicClient, ICompleteCareClient, IWCTokenClient
    {
        /// <summary>
        /// Api Client to retrieve Complete Care data
        /// </summary>
        public CompleteCareClient(
            IApiConfiguration confiuration,
            ISecureAccessTokenStorageProvider secureStorage,
            IHttpClientHandlerProvider httpClientProvider, 
            IUniqueClientIdentifierProvider uniqueClientIdProvider)
            : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider) { }

        /// <summary>
        /// Both overrides return the same segment, so the on-prem and cloud modes use the same
        /// relative path; changing only one would make the two modes diverge.
        /// </summary>
        public override string Url_OnPrem => "complete-care";
        public override string Url_OnCloud => "complete-care";

        protected override bool RequiresAuth => true;

        public async Task<List<CompleteCarePet>> GetCompleteCareAsync()
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("v3");

            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            // Only Data is returned; the rest of the response wrapper is dropped here.
            var response = await Client.RequestAsync<List<CompleteCarePet>>(request, false).ConfigureAwait(false);
            return response.Data;
        }

        public async Task<CompleteCareResponse> GetCompleteCareResponseAsync(Coordinates coordinates)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("v3");
            // A null coordinates object sends lat=0 and lng=0 instead of omitting them.
            // InvariantCulture keeps a period as the decimal separator, so 12.5 is sent as "12.5"
            // even under a culture that writes "12,5".
            string longitude = coordinates != null ? coordinates.Longitude.ToString(CultureInfo.InvariantCulture) : "0";
            string latitude = coordinates != null ? coordinates.Latitude.ToString(CultureInfo.InvariantCulture) : "0";
            // Latitude is appended before longitude, giving a query of the form v3?lat=…&lng=….
            builder.AppendQueryParameter("lat", latitude);
            builder.AppendQueryParameter("lng", longitude);
            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            var response = await Client.RequestAsync<CompleteCareResponse>(request, false).ConfigureAwait(false);
            return response.Data;
        }

        public async Task<CompleteCareStatus> GetCompleteCareStatusAsync()
        {
            var builder = new UriBuilder(Client.BaseUrl);
            // Status sits directly under the base path, without the version segment that the other
            // reads use.
            builder.AppendUrlSegment("status");

            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            var response = await Client.RequestAsync<CompleteCareStatus>(request, false).ConfigureAwait(false);
            return response.Data;
        }

        public async Task DismissAlert(string completeCareSubCategoryId, string lastTransactionDate)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("v2");
            builder.AppendUrlSegment("dismiss-alert");

            var request = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            // The anonymous object takes its property names from the parameter names, so renaming
            // a parameter renames that field in the JSON body.
            request.AddJsonContent(
                new
                {
                    completeCareSubCategoryId,
                    lastTransactionDate
                });
            // The non-generic RequestAsync is awaited only for completion; nothing from the
            // response is read or returned.
            await Client.RequestAsync(request, false).ConfigureAwait(false);
        }
    }
}
