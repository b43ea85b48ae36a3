/*
 * Stores settings and JSON-serialised objects in one named Xamarin.Essentials Preferences
 * container, so every read, write, removal and clear here targets only that set. GetObject reads
 * the stored JSON through the string overload and deserialises it, while PersistObject serialises
 * and hands the string to PersistValue; both log and return a fallback on failure.
 */
using System;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Services;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Solvonix.Core.Entities.Implementations.Data
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    public partial class PreferencesProxy : IPreferencesProxy
    {
        private const string FileName = "cfQtyaYhgl";

        private readonly IAnalyticsService _analyticsService;

        public PreferencesProxy(IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
        }

        public void ClearPreferences()
        {
            Preferences.Clear(FileName);
        }

        public bool Contains(string key)
        {
            return Preferences.ContainsKey(key, FileName);
        }

        public T GetObject<T>(string key, T defaultValue)
        {
            // An absent key and a stored empty string both come back empty and return defaultValue
            // without deserialising.
            var objectJson = GetValueOrDefault(key, string.Empty);
            if (objectJson.IsEmpty())
                return defaultValue;

            try
            {
                var objectRetrieved = JsonConvert.DeserializeObject<T>(objectJson);
                return objectRetrieved;
            }
            catch (Exception ex)
            {
                // Malformed JSON or a type mismatch is logged and reported as defaultValue rather
                // than thrown.
                _analyticsService.LogException(ex);
                return defaultValue;
            }
        }

        public int GetValueOrDefault(string key, int defaultValue)
        {
            return Preferences.Get(key, defaultValue, FileName);
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            return Preferences.Get(key, defaultValue, FileName);
        }

        public bool GetValueOrDefault(string key, bool defaultValue)
        {
            return Preferences.Get(key, defaultValue, FileName);
        }

        public bool PersistObject<T>(string key, T value)
        {
            try
            {
                var objectJson = JsonConvert.SerializeObject(value);
                // The result of PersistValue is passed straight back; a serialisation failure
                // returns false after logging.
                var objectPersisted = PersistValue(key, objectJson);
                return objectPersisted;
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
                return false;
            }
        }

        public void RemoveValue(string key)
        {
            Preferences.Remove(key, FileName);
        }
    }
}
