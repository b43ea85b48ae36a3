using System.Net;

namespace Solvonix.Core.Entities.Models.Http
{
    /// <summary>The reply of an API call: its status code, and for RestResponse&lt;T&gt; the body read as T.</summary>
    public class RestResponse
    {
        public HttpStatusCode StatusCode { get; set; }
    }

    public class RestResponse<T> : RestResponse
    {
        public T Data { get; set; }
    }
}
