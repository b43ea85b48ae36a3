using System;
using System.Net.Http;

namespace Solvonix.SAL
{
    /// <summary>
    /// A failed call to the card payment gateway. The inner SAL error, when there is one, gives
    /// the status, title and the gateway's message.
    /// </summary>
    public class WebEpsException : SALException
    {
        public RestResponse Result { get; }

        public string AlertMessage => ApiErrorResponseMessage;

        public WebEpsException(RestResponse result, HttpRequestMessage request, Exception innerException)
            : base(request, null, innerException ?? new HttpRequestException($"The payment gateway answered {(int)(result?.StatusCode ?? 0)} {result?.Message}"), (innerException as SALException)?.Content)
        {
            Result = result;
            StatusCode = result?.StatusCode ?? (innerException as SALException)?.StatusCode ?? 0;
        }

        /// <summary>
        /// What the error report to the API carries.
        /// </summary>
        public object GetInfo()
        {
            return new
            {
                Url = Request?.RequestUri?.ToString(),
                StatusCode = (int)StatusCode,
                Title,
                Message,
                Content
            };
        }
    }

    public class WebEpsException<T> : WebEpsException
    {
        public WebEpsException(RestResponse<T> result, HttpRequestMessage request, Exception innerException)
            : base(result, request, innerException)
        {
        }
    }
}
