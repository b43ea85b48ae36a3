using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Implementations.Repositories;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Xunit;

namespace Solvonix.Core.Tests.CoreOther
{
    using Solvonix.Core.Entities.Events.Data;

    public class StaticDataRepositoryTests
    {
        [Fact]
        public async Task A_list_cached_less_than_300_minutes_ago_is_served_without_calling_the_service()
        {
            var cache = new MemoryCache();
            var cached = new List<StaticDataObject> { new StaticDataObject { Id = "1", Text = "Beagle" } };
            await cache.UpsertAsync(new CachedStaticData { CacheKey = "StaticDataBreedsKey", StaticData = cached });
            // UpsertAsync stamps the current time, so the entry is back-dated afterward through
            // the same instance. 299 minutes is just inside the 300-minute limit.
            cache.Get<CachedStaticData>("StaticDataBreedsKey").DateLastCached = DateTime.UtcNow.AddMinutes(-299);
            var service = new StaticDataService();

            var breeds = await new StaticDataRepository(cache, service).GetBreedsAsync();

            // The cached list itself is returned, and no URL was requested, so the service was
            // never asked.
            Assert.Same(cached, breeds);
            Assert.Empty(service.Urls);
        }

        /// <summary>
        /// Records each requested URL. The other members throw, so any call to them fails the test.
        /// </summary>
        private class StaticDataService : IStaticDataService
        {
            public List<string> Urls { get; } = new List<string>();

            public Task<List<StaticDataObject>> GetStaticData(string url)
            {
                Urls.Add(url);
                return Task.FromResult(new List<StaticDataObject>());
            }

            public Task<StaticDataConfigFields> GetStaticDataConfigFields(string url) => throw new NotSupportedException();
            public Task<List<StaticDataObject>> GetLinksAsync() => throw new NotSupportedException();
            public Task<List<StaticDataObject>> GetPetTypesAsync() => throw new NotSupportedException();
        }

        /// <summary>Keeps entities by CacheKey; UpsertAsync stamps DateLastCached as the real cache does.</summary>
        private class MemoryCache : ILocalCacheService
        {
            private readonly Dictionary<string, ICachedEntity> _entities = new Dictionary<string, ICachedEntity>();

            /// <summary>
            /// Never raised; nothing in these tests listens for changes.
            /// </summary>
            public event EventHandler<StoreEventMessage<ICachedEntity>> EntityChangeStatus;

            /// <summary>
            /// A missing key throws here, while GetByIdAsync returns the default instead.
            /// </summary>
            public T Get<T>(string key) where T : ICachedEntity => (T)_entities[key];

            public Task<T> GetByIdAsync<T>(string key) where T : ICachedEntity =>
                Task.FromResult(_entities.TryGetValue(key, out var entity) ? (T)entity : default);

            /// <summary>
            /// cacheLimit is ignored. Stamping before storing means every stored entity carries its
            /// cache time.
            /// </summary>
            public Task UpsertAsync<T>(T entity, int cacheLimit = -1) where T : ICachedEntity
            {
                entity.DateLastCached = DateTime.UtcNow;
                _entities[entity.CacheKey] = entity;
                return Task.CompletedTask;
            }

            public Task DeleteAsync<T>(string key) where T : ICachedEntity => throw new NotSupportedException();
            public Task DeleteAllAsync<T>() where T : ICachedEntity => throw new NotSupportedException();
            public Task<List<T>> GetAllByIdAsync<T>(string key) where T : ICachedEntity => throw new NotSupportedException();
            public Task ClearCacheAsync<T>() where T : ICachedEntity => throw new NotSupportedException();
            public Task<List<T>> GetAllAsync<T>() where T : ICachedEntity => throw new NotSupportedException();
            public IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc) where T : ICachedEntity => throw new NotSupportedException();
            public IObservable<List<T>> GetAndFetchLatest<T>(string key, Func<Task<List<T>>> fetchFunc) where T : ICachedEntity => throw new NotSupportedException();
            public Task ClearLocalDataStoreAsync() => throw new NotSupportedException();
        }
    }
}
