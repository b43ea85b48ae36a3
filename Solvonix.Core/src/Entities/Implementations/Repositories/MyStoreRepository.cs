/*
 * Works out a display name for the user's store. The saved store is read from the local cache
 * under a fixed key. Its name is its title, or, when the title is blank or a brand placeholder,
 * the result of a store service lookup that is written back to the cache and to the settings
 * helper's MyStoreId. GetBestStoreDisplayNameAsync prefers that saved store over a nearest store
 * passed in, then falls back to the given text or a default prompt. Failures are logged to
 * analytics and turned into fallback values.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using StringExtensions = Solvonix.Core.Entities.Extensions.StringExtensions;

namespace Solvonix.Core.Entities.Implementations.Repositories
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    using StringExtensions = Solvonix.Core.Entities.Extensions.StringExtensions;
    public class MyStoreRepository : IMyStoreRepository
    {
        private readonly IStoreService _storeService;
        private readonly ILocalCacheService _cacheService;
        private readonly IAnalyticsService _analyticsService;
        private readonly ICachedSettingsHelper _cachedSettingsHelper;

        public MyStoreRepository(IStoreService storeService, ILocalCacheService cacheService, IAnalyticsService analyticsService, ICachedSettingsHelper cachedSettingsHelper)
        {
            _storeService = storeService;
            _cacheService = cacheService;
            _analyticsService = analyticsService;
            _cachedSettingsHelper = cachedSettingsHelper;
        }

        /// <summary>
        /// Returns the best display name to use for a store.  Takes into account a cached my store and a nearest store.  If both are blank, the fallbackText is returned.
        /// </summary>
        /// <param name="nearestStore"></param>
        /// <param name="usePrefix"></param>
        /// <param name="fallbackText"></param>
        /// <returns></returns>
        public async Task<string> GetBestStoreDisplayNameAsync(Store nearestStore = null, bool usePrefix = true, string fallbackText = null)
        {
            try
            {
                // Starting from fallbackText means a call with no saved store and no nearest store
                // still passes through the blank check below.
                var name = fallbackText;
                var prefix = string.Empty;
                var savedStore = await GetCachedMyStoreAsync();
                if (savedStore != null)
                {
                    // This reads the cache a second time and, for an unusable title, may call the
                    // API and save the refreshed store.
                    name = await GetMyStoreDisplayNameAsync();
                    prefix = "My Store: ";
                }
                else if (nearestStore != null)
                {
                    // For the nearest store only the name is used; a store fetched from the API
                    // here is not saved.
                    var result = await GetStoreNameAsync(nearestStore);
                    name = result.Name;
                    prefix = "Nearest Store: ";
                }

                // A blank name keeps any prefix already chosen, for example "My Store: " followed
                // by the fallback text or the default prompt.
                if (name.IsBlank())
                    name = fallbackText ?? "Turn on location or find your store";

                if (!usePrefix)
                    prefix = "";

                return prefix + name;
            }
            catch (Exception e)
            {
                _analyticsService.LogException(e);
                // The failure path returns the raw fallbackText with no prefix and no default
                // prompt, so it can be null.
                return fallbackText;
            }
        }

        public async Task<string> GetMyStoreDisplayNameAsync()
        {
            try
            {
                var myStore = await GetCachedMyStoreAsync();
                var result = await GetStoreNameAsync(myStore);
                // This is true only when the cached title was unusable and the API supplied the
                // name; the refreshed store then replaces the cached one.
                if (result.RetrievedFromApi)
                {
                    await SaveMyStoreAsync(result.RetrievedStore);
                    _cachedSettingsHelper.MyStoreId = result.RetrievedStore.Id;
                }

                return result.Name;
            }
            catch (Exception e)
            {
                _analyticsService.LogException(e);
                // An empty string here is treated as blank by GetBestStoreDisplayNameAsync, which
                // then substitutes its fallback.
                return string.Empty;
            }
        }

        public Task SaveMyStoreAsync(Store store)
        {
            // The settings id is updated before the cache write starts, so it changes even if the
            // upsert later fails.
            _cachedSettingsHelper.MyStoreId = store.Id;
            return _cacheService.UpsertAsync(store);
        }

        public Task<Store> GetCachedMyStoreAsync()
        {
            // The lookup uses a fixed key, not MyStoreId.
            return _cacheService.GetByIdAsync<Store>("MyStoreKey");
        }

        private async Task<GetStoreNameResult> GetStoreNameAsync(Store store)
        {
            // A null store or an Id of 0 yields an empty result: Name null and RetrievedFromApi
            // false.
            if (store.IsNull() || store.Id == 0)
                return new GetStoreNameResult();

            // A title equal to "Solvonix" or "Unleashed" in any case is treated as unusable and
            // triggers an API lookup.
            if (!store.Title.IsBlank() && !store.Title.Equals("Solvonix", StringComparison.OrdinalIgnoreCase) && !store.Title.Equals("Unleashed", StringComparison.OrdinalIgnoreCase))
                return new GetStoreNameResult { Name = store.Title };

            var refreshedStore = await _storeService.GetStoreAsync(store.Id);
            // The name falls back from the fetched title to the first street line. A null store
            // from the service gives a null Name and a null RetrievedStore.
            return new GetStoreNameResult { Name = refreshedStore?.Title ?? refreshedStore?.Address?.Street1, RetrievedFromApi = true, RetrievedStore = refreshedStore };
        }
    }
}
