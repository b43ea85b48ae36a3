/*
 * Wraps a secure store with an optional in-memory cache keyed by id. Calls that pass
 * cachedInMemory run one at a time under a single async lock and update the cache alongside the
 * store. Other calls go straight to the store. Uncached reads log any failure and return the
 * type's default value. Cached reads, stores and removals let store exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.SAL;

namespace Solvonix.Core
{
    /// <summary>
    /// Secure store utility.
    /// </summary>
    public class SecureStoreUtility : ISecureAccessTokenStorageProvider
    {
        private const string AUTH_TOKEN_KEY = "AUTH_TOKEN";

        private readonly AsyncLock _locker = new AsyncLock();
        private readonly ILogger _logger;
        private readonly ISecureStore _secureStore;
        /// <summary>
        /// A cached removal sets an entry to null, and lookups treat a null entry like a missing
        /// one.
        /// </summary>
        private Dictionary<string, object> _cachedObjects = new Dictionary<string, object>();

        public SecureStoreUtility(ILogger logger, ISecureStore secureStore)
        {
            _logger = logger;
            _secureStore = secureStore;
        }

        public async Task<T> RetrieveSecureObject<T>(string id, bool cachedInMemory = false) where T : new()
        {
            if (cachedInMemory)
            {
                using (await _locker.LockAsync())
                {
                    if (_cachedObjects.ContainsKey(id))
                    {
                        var cachedObject = _cachedObjects[id];
                        if (cachedObject != null) return (T) cachedObject;
                    }

                    // On a miss or a null entry, the value is fetched from the store and cached,
                    // even if the store returns null.
                    _cachedObjects[id] = await _secureStore.RetrieveAsync<T>(id);
                    return (T) _cachedObjects[id];
                }
            }

            try
            {
                return await _secureStore.RetrieveAsync<T>(id);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }

            return default(T);
        }

        public async Task StoreSecureObject<T>(string id, T obj, bool cachedInMemory = false) where T : new()
        {
            if (cachedInMemory)
            {
                using (await _locker.LockAsync())
                {
                    await _secureStore.StoreAsync(id, obj);
                    // The cache is written only after the store write succeeds, so a failed store
                    // keeps the old cached value.
                    _cachedObjects[id] = obj;
                }
            }
            else
            {
                await _secureStore.StoreAsync(id, obj);
            }
        }

        public async Task RemoveSecureObject(string id, bool cachedInMemory = false)
        {
            if (cachedInMemory)
                using (await _locker.LockAsync())
                {
                    await _secureStore.RemoveAsync(id);
                    // The entry is nulled rather than deleted, so the next cached read fetches it
                    // from the store again.
                    if (_cachedObjects.ContainsKey(id)) _cachedObjects[id] = null;
                }

            await _secureStore.RemoveAsync(id);
        }
    }
}
