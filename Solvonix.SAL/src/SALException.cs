using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    /// <summary>
    /// Base of the errors the SAL raises for a failed call. The API's error body, when it has one,
    /// gives Title and ApiErrorResponseMessage.
    /// </summary>
    public class SALException : Exception
    {
        public HttpRequestMessage Request { get; }
        public HttpStatusCode StatusCode { get; protected set; }
        public string Content { get; }
        public string Title { get; protected set; }
        public string ApiErrorResponseMessage { get; protected set; }

        public SALException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(innerException?.Message ?? $"{(int)(response?.StatusCode ?? 0)} {response?.ReasonPhrase}", innerException)
        {
            Request = request;
            StatusCode = response?.StatusCode ?? 0;
            Content = content;

            var error = ReadApiError(content);
            Title = error?.ErrorTitle;
            ApiErrorResponseMessage = error?.GetFriendlyError();
        }

        /// <summary>
        /// The body is either {"errors": [...]} or a single error object; anything else gives null.
        /// </summary>
        private static ApiError ReadApiError(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<ApiErrors>(content)?.FirstError()
                       ?? JsonConvert.DeserializeObject<ApiError>(content);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
