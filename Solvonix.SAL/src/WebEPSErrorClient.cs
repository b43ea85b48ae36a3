/*
 * Posts client error details as JSON to Client.BaseUrl, wrapping whatever object the caller
 * passes.
 */
using MvvmCross;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class WebEPSErrorClient : BaseDynamicClient, IWebEPSErrorClient
    {
        public WebEPSErrorClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        public override string Url_OnPrem => "content/fenvivia-error";

        public override string Url_OnCloud => "content/fenvivia-error";

        protected override bool RequiresAuth => true;

        /// <summary>
        /// Not async: the request task is returned directly, so failures surface when the caller
        /// awaits it. The parsed EPSUrl body is not exposed through the plain Task return type.
        /// </summary>
        public Task PostEPSError(dynamic errorInfo)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, requestUri.Uri);
            RequestUtils.AddJsonContent(httpRequest, new EPSErrorInfo(errorInfo));
            return Client.RequestAsync<EPSUrl>(httpRequest, false);
        }

        /// <summary>
        /// Wraps the payload in an object whose only property is ErrorInfo.
        /// </summary>
        class EPSErrorInfo
        {
            public dynamic ErrorInfo { get; set; }
            public EPSErrorInfo(dynamic errorInfo)
            {
                ErrorInfo = errorInfo;
            }
        }


    }
}
