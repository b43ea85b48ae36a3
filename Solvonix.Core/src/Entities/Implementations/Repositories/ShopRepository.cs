/*
 * Serves shop data with a local cache in front of the content service. Landing data is stored
 * under a fixed key and reused for up to a day from its DateLastCached unless forceRefresh is set.
 * Otherwise it is fetched again and upserted when non-null. A recently viewed product is upserted
 * into the local cache and mirrored into a JSON list in settings, while reading recent products
 * uses only the local cache. Sponsored banners pass straight through from the content service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.Entities.Models.Shop.Search;

namespace Solvonix.Core.Entities.Implementations.Repositories
{
    using IContentService = Solvonix.Core.Entities.Interfaces.Services.IContentService;
    public class ShopRepository : IShopRepository
    {
        /// <summary>
        /// The expiry is compared with a UtcNow difference, so one day means 24 hours.
        /// </summary>
        private const int ExpirationTimeDays = 1;
        private readonly ILocalCacheService _localCacheService;
        private readonly IContentService _contentService;
        private readonly ICachedSettingsHelper _cachedSettingsHelper;

        public ShopRepository(ILocalCacheService localCacheService, IContentService contentService, ICachedSettingsHelper cachedSettingsHelper)
        {
            _localCacheService = localCacheService;
            _contentService = contentService;
            _cachedSettingsHelper = cachedSettingsHelper;
        }

        /// <summary>
        /// Returns the shop landing data.  May be pulled from a local cache or an API call.
        /// </summary>
        /// <param name="coordinates"></param>
        /// <param name="petId"></param>
        /// <param name="curbsideEmail"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        public async Task<ShopLandingData> GetShopLandingDataAsync(Coordinates coordinates = null, string petId = null, string curbsideEmail = null, bool forceRefresh = false)
        {
            var data = await _localCacheService.GetByIdAsync<ShopLandingData>("ShopLandingPageDataKey");

            //check to see if cached data is still valid
            if (!forceRefresh && data != null)
            {
                // Example: data cached 23 hours ago is returned, while data cached 25 hours ago
                // falls through to the API.
                var timeUpdated = DateTime.UtcNow.Subtract(data.DateLastCached);
                if (timeUpdated <= TimeSpan.FromDays(ExpirationTimeDays))
                    return data;
            }

            //otherwise call the api
            data = await _contentService.GetShopLandingAsync(coordinates, petId, curbsideEmail);
            // A null response is neither cached nor replaced with the stale copy; the caller gets
            // null.
            if (data != null)
            {
                await _localCacheService.UpsertAsync(data);
            }

            return data;
        }

        public async Task<List<SponsoredBanner>> GetRmnHomeScreenBannersAsync()
        {
            return await _contentService.GetRmnHomeScreenBannersAsync();
        }

        public async Task UpdateRecentlyViewedAsync(ProductListing productListing)
        {
            await _localCacheService.UpsertAsync(productListing);
            // Not awaited, but its only await is on a completed task, so the settings update
            // finishes before this method returns.
            UpdateRecentlyViewedInPreferencesAsync(productListing);
        }

        public async Task<List<ProductListing>> GetRecentlyViewedProductsAsync()
        {
            var allProducts = await _localCacheService.GetAllAsync<ProductListing>();
            // Example: with 8 cached listings, sorting oldest first and taking the last 5 returns
            // the 5 newest, still in oldest-to-newest order.
            return allProducts.OrderBy(x => x.DateLastCached).TakeLast(5).ToList();
        }

        private async Task UpdateRecentlyViewedInPreferencesAsync(ProductListing productListing)
        {
            try
            {
                var existingProducts = _cachedSettingsHelper.RecentViewedProducts;
                var productsToCache = new List<ProductListing>();
                if (!existingProducts.IsBlank())
                {
                    productsToCache = JsonConvert.DeserializeObject<List<ProductListing>>(_cachedSettingsHelper.RecentViewedProducts);
                    // A listing whose CacheKey is already present is skipped, so the settings list
                    // keeps first-seen order and never holds duplicates.
                    if (productsToCache.Any(i => i.CacheKey == productListing.CacheKey))
                        return;
                    productsToCache.Add(productListing);
                }
                else
                    productsToCache.Add(productListing);

                _cachedSettingsHelper.RecentViewedProducts = JsonConvert.SerializeObject(productsToCache);
                await Task.CompletedTask;
            }
            catch (Exception)
            {

            }
        }
    }
}
