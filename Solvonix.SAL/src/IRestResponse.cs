/*
 * Declares a response holding status code, message, headers and content, with a generic variant
 * that adds a typed Data payload.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Solvonix.SAL
{
    public interface IRestResponse
    {
        HttpStatusCode StatusCode { get; set; }
        string Message { get; set; }
        HttpResponseHeaders ResponseHeaders {get;}
        HttpContent Content { get; }
    }

    public interface IRestResponse<T> : IRestResponse
    {
        T Data { get; set; }
    }
}
