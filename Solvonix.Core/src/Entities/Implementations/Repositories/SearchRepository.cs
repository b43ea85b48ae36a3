/*
 * Keeps recent search terms in two places: the local DB proxy, keyed by term Id, and a JSON list
 * held in the settings helper's RecentSearchTerms. Caching stamps the term, updates the settings
 * list, then inserts into the DB. The settings helper's only await is on an already completed
 * task, so it finishes before the insert even though it is not awaited. Clearing empties both
 * stores. Recent terms are read back from the DB only, newest first.
 */
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Models.Shop.Search;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace Solvonix.Core.Entities.Implementations.Repositories
{
    public class SearchRepository : ISearchRepository
    {
        private readonly ILocalDBProxy _db;
        private readonly ICachedSettingsHelper _cachedSettingsHelper;

        public SearchRepository(ILocalDBProxy localDBProxy, ICachedSettingsHelper cachedSettingsHelper)
        {
            _db = localDBProxy;
            _cachedSettingsHelper = cachedSettingsHelper;
        }

        /// <summary>
        /// Ordering comes from DateLastCached, set in CacheSearchTerm, so the most recently cached
        /// term comes first.
        /// </summary>
        public async Task<IEnumerable<SearchTerm>> GetRecentSearchTermsAsync() =>  (await _db.GetAllObjects<SearchTerm>()).OrderByDescending(x => x.DateLastCached);
        public Task CacheSearchTerm(SearchTerm search)
        {
            // The stamp uses local time, not UTC.
            search.DateLastCached = DateTime.Now;
            // Any exception is swallowed inside the helper, so a settings failure never stops the
            // DB insert.
            CacheToPreferencesAsync(search);
            return _db.InsertObject<SearchTerm>(search.Id, search);
        }

        public Task ClearRecentSearches()
        {
            ClearPreferencesCache();
            return _db.DeleteAllObjects<SearchTerm>(false);
        }

        private async Task CacheToPreferencesAsync(SearchTerm search)
        {
            try
            {
                var existingSearchTerms = _cachedSettingsHelper.RecentSearchTerms;
                var searchTermsToCache = new List<SearchTerm>();
                if (!existingSearchTerms.IsBlank())
                {
                    // The stored JSON is replaced as a whole: it is read, extended by at most one
                    // term, and written back.
                    searchTermsToCache = JsonConvert.DeserializeObject<List<SearchTerm>>(_cachedSettingsHelper.RecentSearchTerms);
                    // A term whose Id is already listed is not re-added or moved, so the
                    // settings list keeps first-seen order.
                    if (searchTermsToCache.Any(i => i.Id == search.Id))
                        return;
                    searchTermsToCache.Add(search);
                }
                else
                    searchTermsToCache.Add(search);

                // Nothing here trims the list, so it holds every distinct Id cached since the last
                // clear.
                _cachedSettingsHelper.RecentSearchTerms = JsonConvert.SerializeObject(searchTermsToCache);
                await Task.CompletedTask;
            }
            catch (Exception)
            {
            }
        }

        private void ClearPreferencesCache()
        {
            try
            {
                // Setting an empty string makes the next CacheToPreferencesAsync take the else
                // branch and start a new list.
                _cachedSettingsHelper.RecentSearchTerms = string.Empty;
            }
            catch (Exception)
            {
            }
        }
    }
}
