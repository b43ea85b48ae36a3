using System;
using System.Net.Http;

namespace Solvonix.SAL
{
    /// <summary>
    /// The API answered with an error status.
    /// </summary>
    public class ServerException : SALException
    {
        public ServerException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(request, response, innerException, content)
        {
        }
    }
}
