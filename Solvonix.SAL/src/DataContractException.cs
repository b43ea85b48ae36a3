using System;
using System.Net.Http;

namespace Solvonix.SAL
{
    /// <summary>
    /// The API answered with a body that does not read as the expected type.
    /// </summary>
    public class DataContractException : SALException
    {
        public DataContractException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(request, response, innerException, content)
        {
        }
    }
}
