/*
 * Declares saving a URL tagged with its source, reading the saved route back, checking for a
 * pending deep link, and clearing deep links.
 */
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IUrlRoutingService
    {
        Task SaveRoute(RoutedUrlSource source, string url);

        Task<string> RetrieveSavedRoute();

        Task<bool> HasPendingDeepLink();

        Task ClearDeepLinks();
    }
}
