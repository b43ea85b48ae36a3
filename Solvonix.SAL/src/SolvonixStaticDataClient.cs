/*
 * Reads reference data from the content/static-data/ path of an endpoint that requires
 * authentication. Each list method names a path segment and calls one GET helper, which appends
 * the segment to Client.BaseUrl and returns the deserialized body. GetStaticDataAsync instead
 * requests the base path itself with an Etag header, and returns null when nothing changed or when
 * the call failed.
 */
using Newtonsoft.Json;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class SolvonixStaticDataClient : BaseDynamicClient, ISolvonixStaticDataClient, IWCTokenClient
    {
        /// <summary>
        /// Both overrides return the same relative path, so choosing either one gives the same
        /// address.
        /// </summary>
        public override string Url_OnPrem => "content/static-data/";
        public override string Url_OnCloud => "content/static-data/";

        protected override bool RequiresAuth => true;

        public SolvonixStaticDataClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        /// <summary>
        /// Returns response.Data without looking at the status code, and catches nothing, so
        /// exceptions from RequestAsync reach the caller.
        /// </summary>
        private async Task<TReturn> GetDataFromUrlSegmentAsync<TReturn>(string urlSegment)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            uriBuilder.AppendUrlSegment(urlSegment);

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);
            var response = await Client.RequestAsync<TReturn>(message, false);

            return response.Data;
        }

        public Task<List<StaticDataObject>> GetLinksAsync()
        {
            return GetDataFromUrlSegmentAsync<List<StaticDataObject>>("links");
        }

        public Task<List<StaticDataObject>> GetPetTypesListAsync()
        {
            return GetDataFromUrlSegmentAsync<List<StaticDataObject>>("pet-types");
        }

        public Task<List<StaticDataObject>> GetPLPSortsAsync()
        {
            return GetDataFromUrlSegmentAsync<List<StaticDataObject>>("sorts");
        }

        public Task<List<StaticDataObject>> GetBreedsAsync()
        {
            return GetDataFromUrlSegmentAsync<List<StaticDataObject>>("breeds");
        }

        public Task<List<StaticDataObject>> GetBreedsByTypeAsync(string petType)
        {
            // The pet type is inserted as given; for example, dog gives breeds/dog.
            return GetDataFromUrlSegmentAsync<List<StaticDataObject>>(string.Format("{0}/{1}", "breeds", petType));
        }

        public Task<List<StaticDataObject>> GetRDCadenceOptionsAsync()
        {
            return GetDataFromUrlSegmentAsync<List<StaticDataObject>>("rd-cadences");
        }

        public Task<StaticDataConfigInfo> GetConfigFieldsAsync()
        {
            return GetDataFromUrlSegmentAsync<StaticDataConfigInfo>("config-fields");
        }

        /// <summary>
        /// Null means either a 304 Not Modified carrying the same ETag or any exception, so callers
        /// can't tell the two apart. A 304 with a different ETag still returns response.Data.
        /// TryAddWithoutValidation adds the header value without format checks.
        /// </summary>
        public async Task<StaticData> GetStaticDataAsync(string etag)
        {
            try
            {
                var url = new UriBuilder(Client.BaseUrl).Uri;

                var message = new HttpRequestMessage(HttpMethod.Get, url);
                message.Headers.TryAddWithoutValidation("Etag", etag);

                var response = await Client.RequestAsync<StaticData>(message, false).ConfigureAwait(false);

                if (response.ResponseHeaders.ETag?.Tag == etag && response.StatusCode == HttpStatusCode.NotModified)
                {
                    // Data exists without any changes, need not process response
                    return null;
                }
                else
                {
                    return response.Data;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
