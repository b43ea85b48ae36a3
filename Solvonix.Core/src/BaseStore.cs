/*
 * Generic cache over Akavache's local-machine blob cache that prefixes every key with the store
 * name and publishes an MvvmCross message after writes and deletes. Subclasses supply only
 * CreateMessage, which picks the concrete message class; all other behaviour is shared. An upsert
 * first runs NormalizeCache, which evicts the entry with the oldest DateLastCached to make room
 * when a limit is set. It then stamps the entity and inserts it. Reads return the entity type's
 * default instead of throwing when a key is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Akavache;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public abstract class BaseStore<TEntity, TKey> : IStore<TEntity, TKey>
        where TEntity : ICachedEntity<TKey>
    {
        /// <summary>
        /// Filled lazily by StoreName from the runtime class name, so each subclass gets its own
        /// key prefix.
        /// </summary>
        private string _storeName;
        private readonly ILogger _logger;
        protected readonly IMvxMessenger Messenger;
        /// <summary>
        /// Sentinel value for CacheLimit that makes NormalizeCache skip eviction entirely.
        /// </summary>
        public const int NO_CACHE_LIMIT = -1;

        protected abstract StoreEventMessage<TEntity> CreateMessage(StoreEventType evnt, IEnumerable<TEntity> data);
        protected virtual string StoreName => _storeName ??= GetType().Name;
        protected int CacheLimit = NO_CACHE_LIMIT;

        protected BaseStore(ILogger logger, IMvxMessenger messenger)
        {
            _logger = logger;
            Messenger = messenger;
        }

        protected string GetKey(TKey key)
        {
            // For example, StoreName "UserStore" and key 42 give "UserStore-42".
            return string.Format("{0}-{1}", StoreName, key);
        }

        public async Task DeleteAsync(TKey id)
        {
            try
            {
                var key = GetKey(id);
                // The object is read before it is invalidated so the Delete message can carry it.
                // A missing key throws KeyNotFoundException, which is caught below, and then no
                // message is sent.
                var objectToDelete = await BlobCache.LocalMachine.GetObject<TEntity>(key);
                await BlobCache.LocalMachine.Invalidate(key);

                Messenger.Publish(CreateMessage(StoreEventType.Delete, new[] { objectToDelete }));
            }
            catch (KeyNotFoundException)
            {
                _logger.Debug(StoreName, $"Unable to invalidate object for key {id}");
            }
        }

        public Task<TEntity> GetById(TKey id)
        {
            var key = GetKey(id);
            return GetByKey(key);
        }

        protected async Task<TEntity> GetByKey(string key)
        {
            try
            {
                return await BlobCache.LocalMachine.GetObject<TEntity>(key);
            }
            catch (KeyNotFoundException)
            {
                return default(TEntity);
            }
        }

        public async Task ClearCacheAsync()
        {
            try
            {
                await BlobCache.LocalMachine.InvalidateAllObjects<TEntity>();
                // Data is null here, which marks a clear of every entry of this type rather than
                // of listed entities.
                var message = CreateMessage(StoreEventType.Delete, null);
                // Passing the runtime type routes the message to subscribers of the concrete
                // message class.
                Messenger.Publish(message, message.GetType());
            }
            catch (KeyNotFoundException)
            {
                _logger.Debug(StoreName, "Unable to invalidate objects for type " + typeof(TEntity).Name);
            }
        }

        public async Task<List<TEntity>> GetAllAsync()
        {
            // The fallback means callers get a list, possibly empty, rather than null.
            var items = await BlobCache.LocalMachine.GetAllObjects<TEntity>() ?? new List<TEntity>();
            return items.ToList();
        }

        public IObservable<TEntity> GetAndFetchLatest(TKey key, Func<Task<TEntity>> fetchFunc)
        {
            var cacheKey = GetKey(key);
            // Akavache yields the cached value if there is one, then the result of fetchFunc,
            // which it also stores under the same key.
            return BlobCache.LocalMachine.GetAndFetchLatest(cacheKey, fetchFunc);
        }

        public virtual async Task UpsertAsync(TEntity entity)
        {
            await NormalizeCache(entity);
            var key = entity.Id;
            var keyString = GetKey(key);
            // NormalizeCache orders entries by this timestamp to choose which one to evict.
            entity.DateLastCached = DateTime.UtcNow;
            await BlobCache.LocalMachine.InsertObject(keyString, entity);

            SendUpdatedMessage(entity);
        }

        public void SendUpdatedMessage(TEntity entity)
        {
            var message = CreateMessage(StoreEventType.Upsert, new[] { entity });
            Messenger.Publish(message, message.GetType());
        }

        /// <summary>
        /// Example: with a limit of 3, three cached items and an entity whose Id is not among them,
        /// the oldest item is deleted, so three remain after the insert. If the Id is already
        /// cached, nothing is deleted, because the insert overwrites that entry. Each call removes
        /// at most one item.
        /// </summary>
        protected async Task NormalizeCache(TEntity entity)
        {
            if (CacheLimit == NO_CACHE_LIMIT)
            {
                return;
            }

            var all = await GetAllAsync();
            if (all.Count() >= CacheLimit)
            {
                // Without an Id there is nothing to match against, so eviction is skipped.
                if (entity == null || entity.Id == null)
                {
                    return;
                }

                var found = all.FirstOrDefault(x => Equals(x.Id, entity.Id));
                if (Equals(found, default(TEntity)))
                {
                    all = all.OrderBy(x => x.DateLastCached).ToList();
                    var item = all[0];
                    await DeleteAsync(item.Id);
                }
            }
        }

        public void SetCacheLimit(int limit)
        {
            // Pass NO_CACHE_LIMIT to turn eviction off; the value is read again on every upsert.
            CacheLimit = limit;
        }
    }
}
