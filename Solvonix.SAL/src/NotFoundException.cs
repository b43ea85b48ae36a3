using System;
using System.Net.Http;

namespace Solvonix.SAL
{
    /// <summary>
    /// The API answered 404.
    /// </summary>
    public class NotFoundException : ServerException
    {
        /// <summary>
        /// Derives from ServerException, so a ServerException handler also takes a 404.
        /// </summary>
        public NotFoundException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(request, response, innerException, content)
        {
        }
    }
}
