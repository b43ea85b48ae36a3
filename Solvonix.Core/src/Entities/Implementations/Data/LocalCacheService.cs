/*
 * Wraps a local database proxy as a typed entity cache: every read, write and delete goes through
 * the proxy with its flag set to false, and most failures are swallowed, so callers get null,
 * default or an empty list instead of an exception. Upserts, single deletes and cache clears raise
 * EntityChangeStatus so listeners can follow changes. When an upsert passes a cache limit,
 * NormalizeCache first evicts the entry with the oldest DateLastCached through DeleteAsync, so the
 * eviction's Delete event fires before the Upsert event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Enums.Data;
using Solvonix.Core.Entities.Events.Data;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Services;

namespace Solvonix.Core.Entities.Implementations.Data
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    using StoreEventType = Solvonix.Core.Entities.Enums.Data.StoreEventType;
    using Solvonix.Core.Entities.Events.Data;
    public class LocalCacheService : ILocalCacheService
    {
        private readonly ILocalDBProxy _localDBProxy;
        private readonly IAnalyticsService _analyticsService;

        /// <summary>
        /// Sentinel meaning no eviction; any other limit, zero included, makes NormalizeCache count
        /// the cached entities of that type.
        /// </summary>
        private const int NoCacheLimit = -1;

        public LocalCacheService(ILocalDBProxy localDBProxy, IAnalyticsService analyticsService)
        {
            _localDBProxy = localDBProxy;
            _analyticsService = analyticsService;
        }

        /// <summary>
        /// Data holds the removed entity for Delete, the stored entity for Upsert, and is null for
        /// ClearCache; DeleteAllAsync and failed operations raise nothing.
        /// </summary>
        public event EventHandler<StoreEventMessage<ICachedEntity>> EntityChangeStatus;

        public async Task DeleteAsync<T>(string key) where T : ICachedEntity
        {
            try
            {
                // Read before deleting so the event can carry the removed entity; a missing key
                // throws here, skipping both the delete and the event.
                var toRemove = (ICachedEntity) await _localDBProxy.GetObject<T>(key, false);
                await _localDBProxy.DeleteObject<T>(key, false);
                EntityChangeStatus?.Invoke(this, new StoreEventMessage<ICachedEntity>
                {
                    Data = new[] {toRemove},
                    Event = StoreEventType.Delete
                });
            }
            catch (KeyNotFoundException)
            {
                // ignore failure if item does not exist
            }
        }

        /// <summary>
        /// Same store call as ClearCacheAsync but raises no event, and only KeyNotFoundException is
        /// absorbed, so other failures reach the caller.
        /// </summary>
        public async Task DeleteAllAsync<T>() where T : ICachedEntity
        {
            try
            {
                await _localDBProxy.DeleteAllObjects<T>(false);
            }
            catch (KeyNotFoundException)
            {
                // ignore failure if item does not exist
            }
        }

        public async Task<List<T>> GetAllByIdAsync<T>(string key) where T : ICachedEntity
        {
            try
            {
                // The task is awaited, so a KeyNotFoundException raised inside it reaches this
                // catch.
                return await _localDBProxy.GetObject<List<T>>(key, false);
            }
            catch (KeyNotFoundException)
            {
                // ignore failure if item does not exist
            }

            // A missing key yields null, whereas GetAllAsync yields an empty list.
            return null;
        }

        /// <summary>
        /// Any failure, not only a missing key, yields default(T), so callers cannot tell a missing
        /// entry from a broken read.
        /// </summary>
        public async Task<T> GetByIdAsync<T>(string key) where T : ICachedEntity
        {
            try
            {
                return await _localDBProxy.GetObject<T>(key, false);
            }
            catch (KeyNotFoundException)
            {
                // ignore failure if item does not exist
            }
            catch (Exception)
            {
                // ignore
            }

            return default;
        }

        public async Task ClearCacheAsync<T>() where T : ICachedEntity
        {
            try
            {
                await _localDBProxy.DeleteAllObjects<T>(false);
                EntityChangeStatus?.Invoke(this,
                    new StoreEventMessage<ICachedEntity>
                    {
                        Data = null,
                        Event = StoreEventType.ClearCache
                    });
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }
        }

        public async Task<List<T>> GetAllAsync<T>() where T : ICachedEntity
        {
            try
            {
                var all = await _localDBProxy.GetAllObjects<T>();
                return all.ToList();
            }
            catch (Exception)
            {
                // ignore
            }

            // Failures are swallowed without logging, so an unreadable store looks the same as an
            // empty one.
            return new List<T>();
        }

        /// <summary>
        /// Only a KeyNotFoundException thrown while the proxy builds the observable becomes null;
        /// anything reported later goes to subscribers.
        /// </summary>
        public IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc) where T : ICachedEntity
        {
            try
            {
                return _localDBProxy.GetAndFetchLatest(key, fetchFunc);
            }
            catch (KeyNotFoundException)
            {
                // ignore failure if item does not exist
            }

            return null;
        }

        public IObservable<List<T>> GetAndFetchLatest<T>(string key, Func<Task<List<T>>> fetchFunc)
            where T : ICachedEntity
        {
            try
            {
                return _localDBProxy.GetAndFetchLatest(key, fetchFunc);
            }
            catch (KeyNotFoundException)
            {
                // ignore failure if item does not exist
            }

            return null;
        }

        /// <summary>
        /// Any failure is swallowed without logging, and then no Upsert event is raised.
        /// </summary>
        public async Task UpsertAsync<T>(T entity, int cacheLimit = NoCacheLimit) where T : ICachedEntity
        {
            try
            {
                // Eviction runs before the insert so the count excludes the new entity; the
                // timestamp is set before storing so the saved copy carries the time
                // NormalizeCache later sorts by.
                await NormalizeCache<T>(entity, cacheLimit);
                entity.DateLastCached = DateTime.UtcNow;
                await _localDBProxy.InsertObject(entity.CacheKey, entity, false);
                EntityChangeStatus?.Invoke(this,
                    new StoreEventMessage<ICachedEntity>
                    {
                        Data = new ICachedEntity[] {entity},
                        Event = StoreEventType.Upsert
                    });
            }
            catch (Exception)
            {
                // ignore
            }
        }

        public async Task ClearLocalDataStoreAsync()
        {
            try
            {
                await _localDBProxy.ClearLocalDataStore();
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }
        }

        /// <summary>
        /// Makes room for one new entity: with limit 3 and three cached entries whose keys differ
        /// from the new one, the earliest-cached entry is deleted, leaving two, and the upsert
        /// brings the count back to three. If the key is already cached, nothing is removed.
        /// </summary>
        private async Task NormalizeCache<T>(ICachedEntity entity, int cacheLimit) where T : ICachedEntity
        {
            try
            {
                if (cacheLimit != NoCacheLimit)
                {
                    var cached = await GetAllAsync<T>();
                    // A null entity or CacheKey skips eviction; a cache already over its limit
                    // still loses only one entry per upsert.
                    if (cached.Count() >= cacheLimit && entity?.CacheKey != null)
                    {
                        var cachedSearch = cached.FirstOrDefault(x => Equals(x.CacheKey, entity.CacheKey));
                        // default(T) is null for reference types, so this means no cached entity
                        // shares the new key.
                        if (Equals(cachedSearch, default(T)))
                        {
                            cached = cached.OrderBy(x => x.DateLastCached).ToList();
                            var keyToRemove = cached[0];
                            await DeleteAsync<T>(keyToRemove.CacheKey);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed so a failed eviction does not stop the upsert
                // that follows.
                _analyticsService.LogException(ex);
            }
        }
    }
}
