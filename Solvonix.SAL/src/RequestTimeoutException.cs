using System;
using System.Net.Http;

namespace Solvonix.SAL
{
    /// <summary>
    /// The request timed out before an answer came.
    /// </summary>
    public class RequestTimeoutException : SALException
    {
        public RequestTimeoutException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(request, response, innerException, content)
        {
        }
    }
}
