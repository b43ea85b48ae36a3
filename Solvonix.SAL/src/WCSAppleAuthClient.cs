/*
 * Builds and sends the JSON POSTs for signing in with Apple: checking whether a user exists,
 * signing on, connecting an existing account and creating one. Each request goes to a path below
 * Client.BaseUrl with responseFormat=json, and all four are sent without auth. Only sign-on passes
 * the returned analytics id on to the analytics service.
 */
using MvvmCross;
using Solvonix.DataObjects;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class WCSAppleAuthClient : BaseDynamicClient, IWCSAppleAuthClient
    {
        /// <summary>
        /// Resolved from the container on the first read of Value, which happens at the first
        /// completed sign-on, so the service only has to be registered by then. Lazy's default mode
        /// runs the resolve at most once across threads.
        /// </summary>
        readonly Lazy<IUpdateAnalyticsIdService> _updateAnalyticsIdService = new Lazy<IUpdateAnalyticsIdService>(() => Mvx.IoCProvider.Resolve<IUpdateAnalyticsIdService>());
        public WCSAppleAuthClient(
            IApiConfiguration configuration,
            ISecureAccessTokenStorageProvider secureStorage,
            IHttpClientHandlerProvider httpClientProvider,
            IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(configuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        protected override bool RequiresAuth => false;

        public override string Url_OnPrem => "";

        public override string Url_OnCloud => "";

        public async Task<SignInWithAppleCheckUserResponse> CheckAppleUserAsync(SignInWithAppleCheckUserRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(requestUri, "/petcocheckappleuser");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);
            var response = await Client.RequestAsync<SignInWithAppleCheckUserResponse>(httpRequest, false);
            return response.Data;
        }

        /// <summary>
        /// Public and returns the message unsent. AppleSignOnAsync sends this same message, so the
        /// sign-on path and query are defined in one place.
        /// </summary>
        public HttpRequestMessage GenerateAppleSignOnMessage(SignInWithAppleSignInRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(requestUri, "/loginidentity/petcoapplesignon");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);
            return httpRequest;
        }

        public async Task<SignInWithAppleSignInResponse> AppleSignOnAsync(SignInWithAppleSignInRequest request)
        {
            var httpRequest = GenerateAppleSignOnMessage(request);
            var restResponse = await Client.RequestAsync<SignInWithAppleSignInResponse>(httpRequest, false);
            // Runs only after the request returns. A null Data throws here, so the caller gets an
            // exception even though the request itself came back.
            _updateAnalyticsIdService.Value.UpdateAnalyticsId(restResponse.Data.ClientAnalyticsId);
            return restResponse.Data;
        }

        public async Task<SignInWithAppleSignInResponse> AppleConnectAccountAsync(SignInWithAppleConnectAccountsRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            // Uses the same path as sign-on but with a different request type, and no analytics id
            // is updated afterwards.
            RequestUtils.AppendUrlSegment(requestUri, "/loginidentity/petcoapplesignon");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);
            var response = await Client.RequestAsync<SignInWithAppleSignInResponse>(httpRequest, false);
            return response.Data;
        }

        public async Task<SignInWithAppleCreateAccountResponse> AppleCreateAccountAsync(SignInWithAppleCreateAccountRequest request)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            // Account creation posts to /person rather than to the sign-on path.
            RequestUtils.AppendUrlSegment(requestUri, "/person");
            RequestUtils.AppendQueryParameter(requestUri, "responseFormat", "json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, request);
            var response = await Client.RequestAsync<SignInWithAppleCreateAccountResponse>(httpRequest, false);
            return response.Data;
        }
    }
}
