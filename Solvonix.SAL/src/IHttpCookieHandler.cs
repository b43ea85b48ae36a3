/*
 * Declares one operation that clears cookies held for a given request URI.
 */
using System;

namespace Solvonix.SAL
{
    public interface IHttpCookieHandler
    {
        void ClearCookies(Uri requestUri);
    }
}
