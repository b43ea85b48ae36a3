using System;
using System.Net.Http;

namespace Solvonix.SAL
{
    /// <summary>
    /// The request never got an answer: no network, or the host could not be reached.
    /// </summary>
    public class NetworkException : SALException
    {
        public NetworkException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(request, response, innerException, content)
        {
        }
    }
}
