using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Http;

namespace Solvonix.Core.Entities.Exceptions
{
    /// <summary>
    /// A failed call to the shop API: the status code, the address called and the first error
    /// of the body ({"Errors": [{"Title": ..., "Message": ...}]}), when there is one.
    /// </summary>
    public class RestException : Exception
    {
        public RestException(string message, Exception innerException, HttpResponseMessage response, string content = null)
            : base(message ?? innerException?.Message ?? $"{(int)(response?.StatusCode ?? 0)} {response?.ReasonPhrase}", innerException)
        {
            StatusCode = response?.StatusCode ?? 0;
            Uri = response?.RequestMessage?.RequestUri;
            Content = content;

            var error = ReadFirstError(content);
            Title = error?.Title;
            ApiErrorResponseMessage = error?.Message;
        }

        public HttpStatusCode StatusCode { get; }

        public Uri Uri { get; }

        public string Content { get; }

        public string Title { get; }

        public string ApiErrorResponseMessage { get; }

        private static ApiError ReadFirstError(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<ApiErrors>(content)?.Errors?.FirstOrDefault();
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
