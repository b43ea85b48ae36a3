using System;

namespace Solvonix.Core.Entities.Interfaces.Data
{
    /// <summary>
    /// Key and value store for small settings.
    /// </summary>
    public interface IPreferencesProxy
    {
        /// <summary>
        /// Clears the preferences.
        /// </summary>
        void ClearPreferences();
        /// <summary>
        /// Checks to see if an key exists within the preferences.
        /// </summary>
        /// <returns><c>true</c>, if the key exists, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        bool Contains(string key);
        /// <summary>
        /// Gets the object for the given key.
        /// </summary>
        /// <returns>The object.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        /// <typeparam name="T">Type.</typeparam>
        T GetObject<T>(string key, T defaultValue);
        /// <summary>
        /// Gets the value for the given key.
        /// </summary>
        /// <returns>The or default.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        int GetValueOrDefault(string key, int defaultValue);
        /// <summary>
        /// Gets the value for the given key.
        /// </summary>
        /// <returns>The or default.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        string GetValueOrDefault(string key, string defaultValue);
        /// <summary>
        /// Gets the value for the given key.
        /// </summary>
        /// <returns>The or default.</returns>
        /// <param name="key">Key.</param>
        /// <param name="defaultValue">Default value.</param>
        bool GetValueOrDefault(string key, bool defaultValue);
        /// <summary>
        /// Save the specified key and value.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">Type.</typeparam>
        bool PersistObject<T>(string key, T value);
        /// <summary>
        /// Save the specified key and value.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        /// <typeparam name="T">Type.</typeparam>
        bool PersistValue<T>(string key, T value);
        /// <summary>
        /// Removes the value for the given key.
        /// </summary>
        /// <param name="key">Key.</param>
        void RemoveValue(string key);
    }
}
