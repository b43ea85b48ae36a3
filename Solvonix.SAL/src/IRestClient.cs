/*
 * Declares the HTTP transport: a base URL, an auth-required flag and a default timeout, plus
 * RequestAsync overloads that return a raw or typed RestResponse. Overloads differ by header
 * options, a cancellation token or an XML root element name. Separate calls refresh the resource
 * token, the client token or both, and each yields a UserSession.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using System.Threading;

namespace Solvonix.SAL
{
    public interface IRestClient
    {
        Uri BaseUrl { get; set; }
        bool RequiresAuth { get; set; }
        TimeSpan DefaultTimeout { get; set; }

       
        Task<RestResponse> RequestAsync(HttpRequestMessage request, bool ignoreWcTokenHeader = false);
        Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage request, bool minimalHeaders = false);
        Task<RestResponse> RequestAsync(HttpRequestMessage request, CancellationToken token);
        Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage request, CancellationToken token);
        Task<UserSession> RefreshResourceTokenAsync(UserSession token, bool autoTokenRefresh = false);
        /// <summary>
        /// The root element name is supplied for XML responses, as is also done for multipart form
        /// posts.
        /// </summary>
        Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage message, string xmlRootElementName);
        Task<RestResponse<T>> PostFormDataAsync<T>(string requestUri, MultipartFormDataContent dataContent, string xmlRootElementName);
        Task<UserSession> RefreshClientTokenAsync();
        Task<UserSession> RefreshTokensAsync();
        void Sanitize();
    }
}
