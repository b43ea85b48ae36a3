using System;
using System.Net.Http;

namespace Solvonix.SAL
{
    /// <summary>
    /// The API answered 401.
    /// </summary>
    public class UnauthorizedException : ServerException
    {
        /// <summary>
        /// A ServerException handler also catches this unless a handler for it comes first.
        /// </summary>
        public UnauthorizedException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(request, response, innerException, content)
        {
        }
    }
}
