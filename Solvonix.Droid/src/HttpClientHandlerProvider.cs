/*
 * Supplies the HTTP message handler for the service layer and maps some Java network exceptions to
 * its own exception types. On API 21 and above, one SolvonixAndroidHandler is created lazily and
 * reused, so only the first call's timeout takes effect.
 */
using Java.IO;
using Java.Net;
using Solvonix.SAL;
using System;
using System.Net.Http;

namespace Solvonix.Droid
{
    public class HttpClientHandlerProvider : IHttpClientHandlerProvider
    {
        SolvonixAndroidHandler _solvonixAndroidHandler;

        SolvonixHandler _solvonixHandler {
            get {
                return new SolvonixHandler();
            }
        }

        public HttpMessageHandler GetHttpClientHandler(TimeSpan timeout)
        {
            // Below API 21 a new SolvonixHandler is created on every call and the timeout is not
            // applied to it.
            if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Lollipop)
            {
                return _solvonixHandler;
            }
            if (_solvonixAndroidHandler == null)
            {
                _solvonixAndroidHandler = new SolvonixAndroidHandler { ConnectTimeout = timeout };
            }
            return _solvonixAndroidHandler;
        }

        /// <summary>
        /// Any other exception, or a null one, gives null, so callers must handle the unmapped case
        /// themselves.
        /// </summary>
        public SALException UnwrapNativeException(HttpRequestMessage req, HttpResponseMessage resp, Exception ex)
        {
            // An EOFException from the connection is reported as a request timeout.
            if (ex is EOFException)
            {
                return new RequestTimeoutException(req, resp, ex);
            }
            else if (ex is UnknownHostException)
            {
                return new NetworkException(req, resp, ex, ex?.Message);
            }
            return null;
        }
    }
}
