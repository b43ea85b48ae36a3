/*
 * Keeps one CachedSettings object in memory and mirrors it to Akavache's local machine blob cache
 * under a fixed key. InitAsync loads it, UpdateAsync replaces and persists it, and Sync writes the
 * in-memory copy back.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class CachedSettingsService : ICachedSettingsService
    {
        private CachedSettings _cachedSettings;
        private readonly string _cachedSettingsKey = "CachedSettings";
        public CachedSettingsService()
        {
        }

        public CachedSettings Settings { get { return _cachedSettings; } }

        public bool HasMigrated
        {
            get
            {
                // Null means InitAsync found nothing or failed, since its exceptions are
                // swallowed.
                return _cachedSettings != null;
            }
        }

        public async Task InitAsync()
        {
            try
            {
                _cachedSettings = await BlobCache.LocalMachine.GetObject<CachedSettings>(_cachedSettingsKey);
            }
            catch (Exception)
            {
            }
        }

        public void Reset()
        {
        }

        public async Task UpdateAsync(CachedSettings settings)
        {
            // Memory is updated before the write, so Settings holds the new value even if
            // persisting throws.
            _cachedSettings = settings;

            await BlobCache.LocalMachine.InsertObject(_cachedSettingsKey, settings);
        }

        public void Sync()
        {
            BlobCache.LocalMachine.InsertObject(_cachedSettingsKey, _cachedSettings);
        }
    }
}
