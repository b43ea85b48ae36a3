/*
 * Supplies an HTTP message handler built for a given timeout, and turns a request, response and
 * exception into a SALException.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Solvonix.Core.Tests")]

namespace Solvonix.SAL
{
    public interface IHttpClientHandlerProvider
    {
        HttpMessageHandler GetHttpClientHandler(TimeSpan timeout);
        SALException UnwrapNativeException(HttpRequestMessage req, HttpResponseMessage resp, Exception ex);
    }
}
