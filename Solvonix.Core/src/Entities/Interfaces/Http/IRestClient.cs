/*
 * Declares the HTTP client contract. RequestAsync sends an HttpRequestMessage and returns a
 * RestResponse, either untyped or with a T result; it accepts optional extra headers and an
 * isAuthRequired flag that defaults to true. Other calls skip the default headers, go through
 * Auth0 with optional deserialization, send form data with an XML root element name, or return T
 * directly for requests to non-Solvonix services.
 */
using Solvonix.Core.Entities.Models.Http;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Http
{
	public interface IRestClient
    {
		Task<RestResponse> RequestAsync(HttpRequestMessage request, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isAuthRequired = true);
		Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage request, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null, bool isAuthRequired = true);
		Task<RestResponse<T>> RequestWithoutDefaultHeadersAsync<T>(HttpRequestMessage request, IEnumerable<KeyValuePair<string, string>> additionalHeaders = null);
		Task<RestResponse<T>> RequestAuth0RestClientAsync<T>(HttpRequestMessage httpRequestMessage, bool shouldDeserializeResponse = true);
		Task<RestResponse<T>> SendFormDataAsync<T>(HttpRequestMessage request, string xmlRootElementName);
		Task<RestResponse<T>> PostFormDataAsync<T>(string requestUri, MultipartFormDataContent dataContent, string xmlRootElementName);
		Task<T> RequestNonSolvonixServiceAsync<T>(HttpRequestMessage message);
		Task<bool> IsConnectedToInternetAsync();
	}
}
