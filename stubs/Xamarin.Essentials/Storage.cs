// Stand-in for Xamarin.Essentials Preferences and SecureStorage (the served 1.8.1 throws on net10): each store is a
// JSON file of string values in FileSystem's root folder ("preferences/<shared name>.json", "securestorage.json"),
// so values last from one run of the app to the next, as on a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    sealed class KeyValueFile
    {
        static readonly Dictionary<string, KeyValueFile> Open = new Dictionary<string, KeyValueFile>();
        readonly string path;
        Dictionary<string, string> values;
        string root;

        KeyValueFile(string path) => this.path = path;

        internal static KeyValueFile For(string relativePath)
        {
            lock (Open)
            {
                var full = Path.Combine(FileSystem.Root, relativePath);
                if (!Open.TryGetValue(full, out var file)) Open[full] = file = new KeyValueFile(full);
                return file;
            }
        }

        Dictionary<string, string> Values()
        {
            if (values == null || root != FileSystem.Root)
            {
                root = FileSystem.Root;
                values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
            }
            return values;
        }

        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(values));
        }

        internal bool TryGet(string key, out string value) { lock (this) return Values().TryGetValue(key, out value); }
        internal bool Contains(string key) { lock (this) return Values().ContainsKey(key); }
        internal void Set(string key, string value) { lock (this) { Values()[key] = value; Save(); } }
        internal bool Remove(string key) { lock (this) { var removed = Values().Remove(key); Save(); return removed; } }
        internal void Clear() { lock (this) { Values().Clear(); Save(); } }
    }

    public static class Preferences
    {
        static KeyValueFile Store(string sharedName) => KeyValueFile.For(Path.Combine("preferences", (sharedName ?? "default") + ".json"));

        static T Read<T>(string key, T defaultValue, string sharedName)
        {
            if (!Store(sharedName).TryGet(key, out var s) || s == null) return defaultValue;
            return (T)Convert.ChangeType(s, typeof(T), CultureInfo.InvariantCulture);
        }

        static void Write(string key, object value, string sharedName)
        {
            if (value == null) { Store(sharedName).Remove(key); return; }
            Store(sharedName).Set(key, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public static bool ContainsKey(string key, string sharedName = null) => Store(sharedName).Contains(key);
        public static void Remove(string key, string sharedName = null) => Store(sharedName).Remove(key);
        public static void Clear(string sharedName = null) => Store(sharedName).Clear();

        public static string Get(string key, string defaultValue, string sharedName = null) => Read(key, defaultValue, sharedName);
        public static bool Get(string key, bool defaultValue, string sharedName = null) => Read(key, defaultValue, sharedName);
        public static int Get(string key, int defaultValue, string sharedName = null) => Read(key, defaultValue, sharedName);

        public static void Set(string key, string value, string sharedName = null) => Write(key, value, sharedName);
        public static void Set(string key, bool value, string sharedName = null) => Write(key, value, sharedName);
        public static void Set(string key, int value, string sharedName = null) => Write(key, value, sharedName);
    }

    public static class SecureStorage
    {
        static KeyValueFile Store => KeyValueFile.For("securestorage.json");

        public static Task<string> GetAsync(string key) => Task.FromResult(Store.TryGet(key, out var v) ? v : null);

        /// <summary>
        /// Values are written as plain text to the JSON file, unlike Xamarin.Essentials, which
        /// encrypts them with the Android keystore.
        /// </summary>
        public static Task SetAsync(string key, string value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            Store.Set(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => Store.Remove(key);
    }
}
