/*
 * Android HTTP handler that can also mark the PD-S-SESSION-ID cookie for a request URI as expired,
 * leaving other cookies untouched.
 */
using Xamarin.Android.Net;
using System;
using Solvonix.SAL;

namespace Solvonix.Droid
{
    public class SolvonixAndroidHandler : AndroidClientHandler, IHttpCookieHandler
    {
        public void ClearCookies(Uri requestUri)
        {
            var cookies = CookieContainer.GetCookies(requestUri);
            var cookie = cookies["PD-S-SESSION-ID"];

            if (cookie != null)
            {
                cookie.Expires.AddDays(1);
                cookie.Expired = true;
            }
        }
    }
}
