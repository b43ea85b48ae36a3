/*
 * An HttpClientHandler whose ClearCookies marks the PD-S-SESSION-ID cookie for a URI as expired
 * and leaves other cookies untouched; if that cookie is absent, it does nothing.
 */
using System.Net;
using System.Net.Http;

namespace Solvonix.SAL
{
 public class SolvonixHandler : HttpClientHandler, IHttpCookieHandler
    {
        public void ClearCookies(System.Uri requestUri)
        {
            Cookie cookie = CookieContainer.GetCookies(requestUri)["PD-S-SESSION-ID"];
            if (cookie != null)
            {
                cookie.Expires.AddDays(1);
                cookie.Expired = true;
            }
       }
    }
}
