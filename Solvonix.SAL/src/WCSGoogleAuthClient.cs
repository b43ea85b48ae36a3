/*
 * Sends the JSON POSTs behind Google sign-in: a user check, sign-on, linking an existing account
 * and account creation. Each goes to its own path under Client.BaseUrl with responseFormat=json
 * and with auth turned off. Sign-on alone forwards the returned analytics id to the analytics
 * service.
 */
using MvvmCross;
using Solvonix.DataObjects;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class WCSGoogleAuthClient : BaseDynamicClient, IWCSGoogleAuthClient
    {
        /// <summary>
        /// The analytics service is looked up in the container only when Value is first read,
        /// during the first finished sign-on. Lazy keeps that one instance for later calls.
        /// </summary>
        readonly Lazy<IUpdateAnalyticsIdService> _updateAnalyticsIdService = new Lazy<IUpdateAnalyticsIdService>(() => Mvx.IoCProvider.Resolve<IUpdateAnalyticsIdService>());
        public WCSGoogleAuthClient(
            IApiConfiguration configuration,
            ISecureAccessTokenStorageProvider secureStorage,
            IHttpClientHandlerProvider httpClientProvider,
            IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(configuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        protected override bool RequiresAuth => false;

        public override string Url_OnPrem => "";

        public override string Url_OnCloud => "";

        public async Task<GoogleCheckUserResponse> CheckGoogleUserAsync(GoogleCheckUserRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(requestUri, "/petcocheckgoogleuser");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);

            // Only Data is returned; the rest of the reply object is not passed on.
            var response = await Client.RequestAsync<GoogleCheckUserResponse>(httpRequest, false);
            return response.Data;
        }

        /// <summary>
        /// Returns the sign-on message unsent. GoogleSignOnAsync builds its request through here,
        /// so the sign-on path and query are defined once.
        /// </summary>
        public HttpRequestMessage GenerateGoogleSignOnMessage(GoogleSignOnRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(requestUri, "/loginidentity/petcogooglesignon");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);
            return httpRequest;
        }

        public async Task<GoogleSignOnResponse> GoogleSignOnAsync(GoogleSignOnRequest request)
        {
            var httpRequest = GenerateGoogleSignOnMessage(request);
            var restResponse = await Client.RequestAsync<GoogleSignOnResponse>(httpRequest, false);
            // A reply with null Data throws at this line, so the caller gets an exception even
            // though the request returned.
            _updateAnalyticsIdService.Value.UpdateAnalyticsId(restResponse.Data.ClientAnalyticsId);
            return restResponse.Data;
        }

        public async Task<GoogleSignOnResponse> GoogleConnectAccountAsync(GoogleConnectAccountRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            // Uses the sign-on path with a connect-account body and skips the analytics update.
            RequestUtils.AppendUrlSegment(requestUri, "/loginidentity/petcogooglesignon");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);
            var response = await Client.RequestAsync<GoogleSignOnResponse>(httpRequest, false);
            return response.Data;
        }

        public async Task<GoogleCreateAccountResponse> GoogleCreateAccountAsync(GoogleCreateAccountRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            // Account creation targets /person, not the sign-on path.
            RequestUtils.AppendUrlSegment(requestUri, "/person");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);
            var response = await Client.RequestAsync<GoogleCreateAccountResponse>(httpRequest, false);
            return response.Data;
        }
    }
}
