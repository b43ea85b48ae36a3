using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Implementations.Repositories;
using Solvonix.Core.Entities.Interfaces.Data;
using Xunit;

namespace Solvonix.Core.Tests.CoreOther
{
    public class SearchRepositoryTests
    {
        [Fact]
        public async Task A_repeated_search_is_kept_once_in_first_seen_order_and_stored_under_its_text()
        {
            // The proxies stand in for the database and the settings, recording calls and keeping
            // set values.
            var db = Recorder<ILocalDBProxy>.Create();
            var settings = Recorder<ICachedSettingsHelper>.Create();
            var repository = new SearchRepository(db.Proxy, settings.Proxy);

            foreach (var text in new[] { "kibble", "treats", "kibble" })
                await repository.CacheSearchTerm(new SearchTerm(null, null) { Text = text });

            var kept = JsonConvert.DeserializeObject<List<SearchTerm>>(settings.Proxy.RecentSearchTerms);
            // The repeated term is stored once, in first-seen order, and each term's Id is its
            // text.
            Assert.Equal(new[] { "kibble", "treats" }, kept.Select(t => t.Id));
            // The database insert runs for every search, the repeat included, keyed by the term
            // text.
            Assert.Equal(new[] { "kibble", "treats", "kibble" }, db.Calls.Where(c => c.Name == "InsertObject").Select(c => (string)c.Args[0]));
        }

        /// <summary>An interface whose properties keep what is set and whose calls are recorded.</summary>
        private class Recorder<T> : DispatchProxy where T : class
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            public T Proxy { get; private set; }
            public List<(string Name, object[] Args)> Calls { get; } = new List<(string, object[])>();

            public static Recorder<T> Create()
            {
                // DispatchProxy returns an instance of this class that implements T. The cast
                // through object gives access to its recorded state.
                var proxy = Create<T, Recorder<T>>();
                var recorder = (Recorder<T>)(object)proxy;
                recorder.Proxy = proxy;
                return recorder;
            }

            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name.StartsWith("set_"))
                {
                    // Removing the four-character prefix lets a getter and a setter share one key.
                    _values[method.Name.Substring(4)] = args[0];
                    return null;
                }

                if (method.Name.StartsWith("get_"))
                    return _values.TryGetValue(method.Name.Substring(4), out var value) ? value : null;

                Calls.Add((method.Name, args));
                // Only a plain Task return gets a completed task so awaits finish. Every other
                // return type gets null.
                return method.ReturnType == typeof(Task) ? Task.CompletedTask : null;
            }
        }
    }
}
