// Stand-in for akavache and Akavache.Sqlite3 (not served): the blob caches are in memory; each object is kept as
// JSON (Newtonsoft) with its type, so a read gives a copy, as a persisted cache would. A missing key fails with
// KeyNotFoundException.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
    /// <summary>A finished cache operation: observable, and awaitable without System.Reactive.Linq.</summary>
    public sealed class CacheOperation<T> : IObservable<T>
    {
        readonly Task<T> task;
        CacheOperation(Task<T> task) => this.task = task;

        internal static CacheOperation<T> Run(Func<T> body)
        {
            try { return new CacheOperation<T>(Task.FromResult(body())); }
            catch (Exception e) { return new CacheOperation<T>(Task.FromException<T>(e)); }
        }

        public TaskAwaiter<T> GetAwaiter() => task.GetAwaiter();
        public IDisposable Subscribe(IObserver<T> observer) => task.ToObservable().Subscribe(observer);
    }

    public interface IBlobCache
    {
        CacheOperation<Unit> InsertObject<T>(string key, T value);
        CacheOperation<T> GetObject<T>(string key);
        CacheOperation<IEnumerable<T>> GetAllObjects<T>();
        CacheOperation<Unit> Invalidate(string key);
        CacheOperation<Unit> InvalidateAllObjects<T>();
        IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc);
    }

    public interface ISecureBlobCache : IBlobCache { }

    public class InMemoryBlobCache : ISecureBlobCache
    {
        readonly ConcurrentDictionary<string, (Type Type, string Json)> store = new ConcurrentDictionary<string, (Type, string)>();

        public CacheOperation<Unit> InsertObject<T>(string key, T value) =>
            CacheOperation<Unit>.Run(() => { store[key] = (typeof(T), JsonConvert.SerializeObject(value)); return Unit.Default; });

        public CacheOperation<T> GetObject<T>(string key) => CacheOperation<T>.Run(() =>
            store.TryGetValue(key, out var e) ? JsonConvert.DeserializeObject<T>(e.Json)
                : throw new KeyNotFoundException($"The given key '{key}' was not present in the cache."));

        public CacheOperation<IEnumerable<T>> GetAllObjects<T>() => CacheOperation<IEnumerable<T>>.Run(() =>
            store.Values.Where(e => e.Type == typeof(T)).Select(e => JsonConvert.DeserializeObject<T>(e.Json)).ToList());

        public CacheOperation<Unit> Invalidate(string key) => CacheOperation<Unit>.Run(() => { store.TryRemove(key, out _); return Unit.Default; });

        public CacheOperation<Unit> InvalidateAllObjects<T>() => CacheOperation<Unit>.Run(() =>
        {
            foreach (var key in store.Where(e => e.Value.Type == typeof(T)).Select(e => e.Key).ToList()) store.TryRemove(key, out _);
            return Unit.Default;
        });

        /// <summary>Gives the cached value (if any), then fetches, stores and gives the fetched one; a failed fetch ends in OnError.</summary>
        public IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc) =>
            System.Reactive.Linq.Observable.Create<T>(async observer =>
            {
                try
                {
                    if (store.ContainsKey(key)) observer.OnNext(await GetObject<T>(key));
                    var fetched = await fetchFunc();
                    await InsertObject(key, fetched);
                    observer.OnNext(fetched);
                    observer.OnCompleted();
                }
                catch (Exception e) { observer.OnError(e); }
            });
    }

    public static class BlobCache
    {
        public static IBlobCache LocalMachine { get; set; } = new InMemoryBlobCache();
        public static ISecureBlobCache Secure { get; set; } = new InMemoryBlobCache();
    }
}

namespace Akavache.Sqlite3
{
    /// <summary>The persisted cache of Akavache.Sqlite3: here it keeps its entries in memory like the others.</summary>
    public class SQLitePersistentBlobCache : InMemoryBlobCache { }
}
