/*
 * Supplies static data lists (breeds, links, pet types, sort options and two cadence lists) and a
 * config fields object. Each is read from the local cache and refetched from the static data
 * service when missing or expired. List data is wrapped in CachedStaticData under a per-kind key,
 * and GetUrlBasedOnLocalCacheKey maps that same key to its endpoint. The key string therefore ties
 * a cache entry to the URL that refills it. Lists expire after 300 minutes; config fields use
 * their own 15 minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Constants.Http;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Implementations.Repositories
{
    public class StaticDataRepository : IStaticDataRepository
    {
        /// <summary>
        /// 300 minutes is five hours; only the list data uses this value.
        /// </summary>
        private const int ExpirationTimeInMinutes = 300;
        private readonly ILocalCacheService _localCacheService;
        private readonly IStaticDataService _staticDataService;

        public StaticDataRepository(ILocalCacheService localCacheService, IStaticDataService staticDataService)
        {
            _localCacheService = localCacheService;
            _staticDataService = staticDataService;
        }

        public Task<List<StaticDataObject>> GetBreedsAsync()
        {
            return GetStaticData("StaticDataBreedsKey");
        }

        public Task<StaticDataConfigFields> GetConfigFieldsAsync()
        {
            return GetStaticDataConfigFields();
        }

        public async Task<StaticDataObject> GetSortByTitleAsync(string title)
        {
            var sorts = await GetPLPSortsAsync();
            // The match ignores case; the result is null when no sort has that Text or the list is
            // null.
            return sorts?.FirstOrDefault(s => string.Equals(s.Text, title, StringComparison.OrdinalIgnoreCase)); ;
        }

        public Task<List<StaticDataObject>> GetLinksAsync()
        {
            return GetStaticData("StaticDataLinksKey");          
        }

        public Task<List<StaticDataObject>> GetPetTypesListAsync()
        {
            return GetStaticData("StaticDataPetTypesKey");
        }

        public Task<List<StaticDataObject>> GetPLPSortsAsync()
        {
            return GetStaticData("StaticDataPLPSortsKey");
        }

        public Task<List<StaticDataObject>> GetRDCadenceOptionsAsync()
        {
            return GetStaticData("StaticDataRdCadenceKey");
        }

        public Task<List<StaticDataObject>> GetRDCheckOutCadenceOptionsAsync()
        {
            return GetStaticData("StaticDataRdCheckOutCadenceKey");
        }

        /// <summary>
        /// Returns the locally saved staticdata.  If not found or too old, makes an api call to get it.  
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private async Task<List<StaticDataObject>> GetStaticData(string key)
        {
            var localData = await _localCacheService.GetByIdAsync<CachedStaticData>(key);

            //check to see if cached data is still valid
            if (!localData.IsNull() && DateTime.UtcNow.Subtract(localData.DateLastCached) <= TimeSpan.FromMinutes(ExpirationTimeInMinutes))
                return localData.StaticData;

            //otherwise call the api
            var url = GetUrlBasedOnLocalCacheKey(key);
            var data = await _staticDataService.GetStaticData(url);
            // CacheKey is the same key used for the lookup above, and the UTC stamp is what the
            // expiry check measures from.
            var cachedStaticData = new CachedStaticData
            {
                CacheKey = key,
                StaticData = data,
                DateLastCached = DateTime.UtcNow
            };
            await _localCacheService.UpsertAsync(cachedStaticData);

            return data;
        }

        /// <summary>
        /// Returns the locally saved staticdata.  If not found or too old, makes an api call to get it.  
        /// </summary>
        /// <returns></returns>
        private async Task<StaticDataConfigFields> GetStaticDataConfigFields()
        {
            // Config fields are cached as the object itself, not wrapped in CachedStaticData.
            var localData = await _localCacheService.GetByIdAsync<StaticDataConfigFields>("StaticDataConfigField");

            //check to see if cached data is still valid
            if (!localData.IsNull() && DateTime.UtcNow.Subtract(localData.DateLastCached) <= TimeSpan.FromMinutes(15))
                    return localData;

            //otherwise call the api
            var data = await _staticDataService.GetStaticDataConfigFields(UrlConstants.StaticDataConfigFields);
            // The stamp is set on the returned object before it is upserted, so the caller's copy
            // carries the same DateLastCached.
            data.DateLastCached = DateTime.UtcNow;
            await _localCacheService.UpsertAsync(data);
            return data;
        }

        /// <summary>
        /// Every key passed to GetStaticData needs a case here. The config field case returns the
        /// same URL that GetStaticDataConfigFields already uses directly.
        /// </summary>
        private string GetUrlBasedOnLocalCacheKey(string key)
        {
            switch (key)
            {
                case "StaticDataBreedsKey":
                    return UrlConstants.StaticDataBreeds;
                case "StaticDataLinksKey":
                    return UrlConstants.StaticDataLinks;
                case "StaticDataConfigField":
                    return UrlConstants.StaticDataConfigFields;
                case "StaticDataPLPSortsKey":
                    return UrlConstants.StaticDataPLPSorts;
                case "StaticDataPetTypesKey":
                    return UrlConstants.StaticDataPetTypes;
                case "StaticDataRdCadenceKey":
                    return UrlConstants.StaticDataRdCadence;
                case "StaticDataRdCheckOutCadenceKey":
                    return UrlConstants.StaticDataRdCheckOutCadence;
                default:
                    // An unmatched key yields an empty string, which is passed on to the service
                    // as the URL.
                    return string.Empty;
            }
        }
    }
}
