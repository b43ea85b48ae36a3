/*
 * Fetches a URL string with an authenticated GET to Client.BaseUrl and returns it.
 */
using MvvmCross;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class WebEPSUrlClient : BaseDynamicClient, IWebEPSUrlClient
    {
        public WebEPSUrlClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        public override string Url_OnPrem => "content/fenvivia-url";

        public override string Url_OnCloud => "content/fenvivia-url";

        protected override bool RequiresAuth => true;

        public async Task<string> GetEPSUrl()
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            var httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri.Uri);
            // The continuation that reads Url does not need to resume on the caller's context.
            var restResponse = await Client.RequestAsync<EPSUrl>(httpRequest, false).ConfigureAwait(false);
            // Data is read without a null check, so an empty reply throws instead of returning
            // null.
            return restResponse.Data.Url;
        }


    }

    /// <summary>
    /// Holds the single Url field of the reply; the error client also parses its reply into this
    /// type.
    /// </summary>
    public class EPSUrl
    {
        public string Url { get; set; }
    }
}
