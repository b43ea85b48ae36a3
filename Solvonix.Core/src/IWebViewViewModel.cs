/*
 * Declares what a web view screen needs from its view model: the URL, tab bar visibility, store
 * calling and user cookies. DoCustomNavigation returns a bool and receives scroll-to-top and
 * reload delegates it can invoke on the view.
 */
using System.Collections.Generic;

namespace Solvonix.Core
{
    public interface IWebViewViewModel
    {
        string Url { get; }

        bool IsTabBarShowing { get; }

        void CallStore(string phoneNumber);

        Dictionary<string, string> GetUserCookies();

        bool DoCustomNavigation(string targetUrl, string targetHost, System.Action scrollToTopDelegate, System.Action reloadDelegate);
    }
}
