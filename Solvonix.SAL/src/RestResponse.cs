using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace Solvonix.SAL
{
    /// <summary>
    /// Wraps a REST reply: the status code, a message, the response headers and the raw body
    /// content.
    /// </summary>
    public class RestResponse : IRestResponse
    {
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the response headers.
        /// </summary>
        /// <value>The response headers.</value>
        public HttpResponseHeaders ResponseHeaders { get; set; }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>The content.</value>
        public HttpContent Content { get; set; }

        public RestResponse()
        {
        }
    }


    /// <summary>
    /// Adds the body typed as T. Data stays default(T) unless a caller sets it.
    /// </summary>
    public class RestResponse<T> : RestResponse, IRestResponse<T>
    {
        public T Data { get; set; }

        public RestResponse()
        {
        }
    }
}
