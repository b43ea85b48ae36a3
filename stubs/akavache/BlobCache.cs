// Stand-in for akavache and Akavache.Sqlite3 (not served): each object is kept as JSON (Newtonsoft) with its type, so a
// read gives a copy. InMemoryBlobCache keeps its entries in memory; SQLitePersistentBlobCache (LocalMachine and Secure)
// in a JSON file under the device's storage folder (Android's Context.DataRoot), read at first use and written on each
// change. A missing key fails with KeyNotFoundException.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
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
        readonly ConcurrentDictionary<string, (string Type, string Json)> entries = new ConcurrentDictionary<string, (string, string)>();

        /// <summary>The entries by key: each object's type name and JSON.</summary>
        protected virtual ConcurrentDictionary<string, (string Type, string Json)> Store => entries;

        /// <summary>Called after each change of the entries.</summary>
        protected virtual void Changed() { }

        public CacheOperation<Unit> InsertObject<T>(string key, T value) =>
            CacheOperation<Unit>.Run(() => { Store[key] = (typeof(T).FullName, JsonConvert.SerializeObject(value)); Changed(); return Unit.Default; });

        public CacheOperation<T> GetObject<T>(string key) => CacheOperation<T>.Run(() =>
            Store.TryGetValue(key, out var e) ? JsonConvert.DeserializeObject<T>(e.Json)
                : throw new KeyNotFoundException($"The given key '{key}' was not present in the cache."));

        public CacheOperation<IEnumerable<T>> GetAllObjects<T>() => CacheOperation<IEnumerable<T>>.Run(() =>
            Store.Values.Where(e => e.Type == typeof(T).FullName).Select(e => JsonConvert.DeserializeObject<T>(e.Json)).ToList());

        public CacheOperation<Unit> Invalidate(string key) => CacheOperation<Unit>.Run(() => { Store.TryRemove(key, out _); Changed(); return Unit.Default; });

        public CacheOperation<Unit> InvalidateAllObjects<T>() => CacheOperation<Unit>.Run(() =>
        {
            foreach (var key in Store.Where(e => e.Value.Type == typeof(T).FullName).Select(e => e.Key).ToList()) Store.TryRemove(key, out _);
            Changed();
            return Unit.Default;
        });

        /// <summary>Gives the cached value (if any), then fetches, stores and gives the fetched one; a failed fetch ends in OnError.</summary>
        public IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc) =>
            System.Reactive.Linq.Observable.Create<T>(async observer =>
            {
                try
                {
                    if (Store.ContainsKey(key)) observer.OnNext(await GetObject<T>(key));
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
        public static IBlobCache LocalMachine { get; set; } = new Sqlite3.SQLitePersistentBlobCache("blobs.json");
        public static ISecureBlobCache Secure { get; set; } = new Sqlite3.SQLitePersistentBlobCache("secret.json");
    }
}

namespace Akavache.Sqlite3
{
    /// <summary>
    /// The persisted cache of Akavache.Sqlite3: its entries in the file "akavache/&lt;name&gt;" of the storage folder, read at
    /// first use (again when the folder changes, as a new install) and written on each change.
    /// </summary>
    public class SQLitePersistentBlobCache : InMemoryBlobCache
    {
        readonly string name;
        string path;
        ConcurrentDictionary<string, (string Type, string Json)> entries;

        public SQLitePersistentBlobCache(string databaseFile) => name = databaseFile;

        protected override ConcurrentDictionary<string, (string Type, string Json)> Store
        {
            get
            {
                lock (this)
                {
                    var file = Path.Combine(Android.Content.Context.DataRoot, "akavache", name);
                    if (entries == null || path != file)
                        entries = File.Exists(path = file) ? JsonConvert.DeserializeObject<ConcurrentDictionary<string, (string, string)>>(File.ReadAllText(file))
                            : new ConcurrentDictionary<string, (string, string)>();
                    return entries;
                }
            }
        }

        protected override void Changed()
        {
            lock (this)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonConvert.SerializeObject(entries));
            }
        }
    }
}
