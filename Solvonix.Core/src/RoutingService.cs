/*
 * Keeps a deep-link URL and its source in a UrlRoutingStore and reads it back. SaveRoute empties
 * any existing entries before inserting, so the latest route is the one RetrieveSavedRoute finds
 * first. HasPendingDeepLink reports whether that URL is non-empty.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class RoutingService : IUrlRoutingService
    {
        UrlRoutingStore _urlRoutingStore;

        public RoutingService(UrlRoutingStore routingStore)
        {
            _urlRoutingStore = routingStore;
        }

        public async Task<bool> HasPendingDeepLink()
        {
            // Any exception from reading the store becomes false here instead of reaching the
            // caller.
            try
            {
                var savedRoute = await RetrieveSavedRoute();
                return !string.IsNullOrEmpty(savedRoute);
            }
            catch (Exception ex) //new app , no saved routes
            {
                return false;
            }
        }

        public Task ClearDeepLinks()
        {
            return _urlRoutingStore.ClearCacheAsync();
        }

        public async Task<string> RetrieveSavedRoute()
        {
            var all = await _urlRoutingStore.GetAllAsync();
            // An empty store and a first entry with a null Url both give string.Empty, which
            // HasPendingDeepLink treats as no link.
            return all.FirstOrDefault()?.Url ?? string.Empty;
        }

        public async Task SaveRoute(RoutedUrlSource source, string url)
        {
            var all = await _urlRoutingStore.GetAllAsync();
            // The comparison with true treats a null result from GetAllAsync like an empty one and
            // skips the clear.
            if (all?.Any() == true)
            {
                await _urlRoutingStore.ClearCacheAsync();
            }

            await _urlRoutingStore.UpsertAsync(new RoutedUrl { Source = source, Url = url });
        }
    }
}
