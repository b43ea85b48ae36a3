using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Solvonix.SAL
{
    /// <summary>
    /// Sends a request and turns the answer into a RestResponse: a failed status becomes the SAL
    /// error for it, and the body is read as JSON (or XML under a named root element).
    /// </summary>
    public static class HttpExtensions
    {
        /// <summary>
        /// Any status but 2xx or 304 throws here; a 401 never asks for a token refresh.
        /// </summary>
        public static async Task<RestResponse> RequestAsync(this HttpClient client, HttpRequestMessage request)
        {
            using (var response = await SendAsync(client, request, CancellationToken.None).ConfigureAwait(false))
            {
                // The body is read before the status check so that every SAL error carries it.
                var content = await ReadAsString(response).ConfigureAwait(false);
                PrintToConsole(response, content);
                CheckStatusCode(request, response, content, false);
                return new RestResponse { StatusCode = response.StatusCode, Message = response.ReasonPhrase, ResponseHeaders = response.Headers, Content = response.Content };
            }
        }

        public static Task<RestResponse<T>> RequestAsync<T>(this HttpClient client, HttpRequestMessage request, bool autoTokenRefresh = false)
        {
            return client.RequestAsync<T>(request, CancellationToken.None, autoTokenRefresh);
        }

        /// <summary>
        /// autoTokenRefresh marks a refresh the app started by itself: a 401 then asks for new
        /// tokens (TokenRefreshRequiredException) instead of reporting an unauthorized call.
        /// </summary>
        public static Task<RestResponse<T>> RequestAsync<T>(this HttpClient client, HttpRequestMessage request, CancellationToken token, bool autoTokenRefresh)
        {
            return RequestAsync(client, request, token, autoTokenRefresh, content => JsonConvert.DeserializeObject<T>(content));
        }

        public static Task<RestResponse<T>> RequestAsync<T>(this HttpClient client, HttpRequestMessage request, string xmlRootElementName)
        {
            return RequestAsync(client, request, CancellationToken.None, false, content => ReadXml<T>(content, xmlRootElementName));
        }

        public static Task<RestResponse<T>> PostFormDataAsync<T>(this HttpClient client, string requestUri, MultipartFormDataContent dataContent, string xmlRootElementName)
        {
            return client.RequestAsync<T>(new HttpRequestMessage(HttpMethod.Post, requestUri) { Content = dataContent }, xmlRootElementName);
        }

        private static async Task<RestResponse<T>> RequestAsync<T>(HttpClient client, HttpRequestMessage request, CancellationToken token, bool autoTokenRefresh, Func<string, T> read)
        {
            using (var response = await SendAsync(client, request, token).ConfigureAwait(false))
            {
                var content = await ReadAsString(response).ConfigureAwait(false);
                PrintToConsole(response, content);
                CheckStatusCode(request, response, content, autoTokenRefresh);

                var restResponse = new RestResponse<T> { StatusCode = response.StatusCode, Message = response.ReasonPhrase, ResponseHeaders = response.Headers, Content = response.Content };
                try
                {
                    // An empty or whitespace body (as with 204 or 304) gives default(T), null for
                    // classes and 0 for int, without calling read.
                    restResponse.Data = string.IsNullOrWhiteSpace(content) ? default : read(content);
                }
                catch (Exception ex) when (ex is JsonException || ex is InvalidOperationException)
                {
                    // Only JSON errors and the InvalidOperationException that XmlSerializer throws
                    // on bad XML become DataContractException; other read failures pass up
                    // unchanged.
                    throw new DataContractException(request, response, ex, content);
                }
                return restResponse;
            }
        }

        /// <summary>
        /// A request that gets no answer fails as a NetworkException, or a RequestTimeoutException
        /// when the client's timeout ran out.
        /// </summary>
        private static async Task<HttpResponseMessage> SendAsync(HttpClient client, HttpRequestMessage request, CancellationToken token)
        {
            PrintToConsole(request);
            // Cancelling the caller's own token gives a plain TaskCanceledException, not
            // RequestTimeoutException.
            try
            {
                return await client.SendAsync(request, token).ConfigureAwait(false);
            }
            catch (TaskCanceledException ex) when (!token.IsCancellationRequested)
            {
                throw new RequestTimeoutException(request, null, ex);
            }
            catch (HttpRequestException ex)
            {
                throw new NetworkException(request, null, ex, ex.Message);
            }
        }

        private static void CheckStatusCode(HttpRequestMessage request, HttpResponseMessage response, string content, bool autoTokenRefresh)
        {
            // IsSuccessStatusCode covers only 200 to 299, so 304 Not Modified is let through here
            // by hand.
            if (response.IsSuccessStatusCode || response.StatusCode == HttpStatusCode.NotModified)
                return;

            switch (response.StatusCode)
            {
                // Keep this case above the plain 401 case, which would otherwise catch every 401.
                case HttpStatusCode.Unauthorized when autoTokenRefresh:
                    throw new TokenRefreshRequiredException(new Dictionary<string, string>
                    {
                        { "Calling Method", nameof(CheckStatusCode) },
                        { "API Resp", GetResponseLog(response, content) }
                    });
                case HttpStatusCode.Unauthorized:
                    throw new UnauthorizedException(request, response, null, content);
                case HttpStatusCode.NotFound:
                    throw new NotFoundException(request, response, null, content);
                case HttpStatusCode.ServiceUnavailable:
                    throw new MaintenanceException(request, response, null, content);
                case HttpStatusCode.RequestTimeout:
                    // A 408 from the server keeps its response, unlike a client-side timeout,
                    // where the response is null.
                    throw new RequestTimeoutException(request, response, null, content);
                default:
                    // Every other failing status, such as 400 or 500, becomes a ServerException.
                    throw new ServerException(request, response, null, content);
            }
        }

        private static T ReadXml<T>(string content, string xmlRootElementName)
        {
            // The given root name replaces the one T declares, so a body rooted at <items> can be
            // read into a T named otherwise.
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(xmlRootElementName));
            using (var reader = new StringReader(content))
                return (T)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Reads the body as text, unzipping it when the server sent it gzip-encoded and the
        /// handler left it so.
        /// </summary>
        public static async Task<string> ReadAsString(HttpResponseMessage response)
        {
            if (response.Content == null)
                return null;
            if (!response.Content.Headers.ContentEncoding.Contains("gzip"))
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            using (var gzip = new GZipStream(stream, CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip))
                return await reader.ReadToEndAsync().ConfigureAwait(false);
        }

        public static string GetResponseLog(HttpResponseMessage response, string content)
        {
            // Example: "GET /items -> 404 Not Found {...}"; with a null response every part is
            // empty and the status is 0.
            return $"{response?.RequestMessage?.Method} {response?.RequestMessage?.RequestUri} -> {(int)(response?.StatusCode ?? 0)} {response?.ReasonPhrase} {content}";
        }

        /// <summary>
        /// Calls to these are removed in builds without DEBUG, arguments included, so the log text
        /// is not even built there.
        /// </summary>
        [Conditional("DEBUG")]
        public static void PrintToConsole(HttpRequestMessage request)
        {
            Debug.WriteLine($"--> {request.Method} {request.RequestUri}");
        }

        [Conditional("DEBUG")]
        public static void PrintToConsole(HttpResponseMessage response, string content)
        {
            Debug.WriteLine("<-- " + GetResponseLog(response, content));
        }
    }
}
