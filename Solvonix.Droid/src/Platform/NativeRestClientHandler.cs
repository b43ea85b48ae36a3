/*
 * Supplies an HTTP message handler backed by Android's native client stack, with redirects
 * followed, gzip and deflate responses decompressed, and the system proxy used.
 */
using System.Net;
using Solvonix.Core.Entities.Interfaces.Http;
using Xamarin.Android.Net;

namespace Solvonix.Droid.Platform
{
    public class NativeRestClientHandler : INativeRestClientHandler
    {
        public System.Net.Http.HttpMessageHandler MessageHandler
        {
            get
            {
                // Each read of the property builds a new handler.
                var messageHandler = new AndroidClientHandler
                {
                    AllowAutoRedirect = true,
                    AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate,
                    UseProxy = true,
                };
                return messageHandler;
            }
        }
    }
}
