/*
 * Keeps sensitive values in two places: the local database proxy with its flag set to true, and
 * Xamarin.Essentials SecureStorage as JSON. Reads come only from the database proxy, and every
 * operation logs and swallows exceptions, returning default(T) on a failed read.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Services;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Solvonix.Core.Entities.Implementations.Data
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    public class SecureCacheService : ISecureCacheService
    {
        private readonly IAnalyticsService _analyticsService;
        private readonly ILocalDBProxy _localDBProxy;

        public SecureCacheService(ILocalDBProxy localDBProxy, IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
            _localDBProxy = localDBProxy;
        }

        public async Task StoreAsync(string key, object item)
        {
            try
            {
                // The database write comes first; if it throws, the SecureStorage copy is not
                // written.
                await _localDBProxy.InsertObject(key, item, true);
                await SecureStorage.SetAsync(key, JsonConvert.SerializeObject(item));
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }
        }

        public async Task<T> RetrieveAsync<T>(string key) where T : new()
        {
            try
            {
                return await _localDBProxy.GetObject<T>(key, true);
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }

            return default;
        }

        public async Task RemoveAsync(string key)
        {
            try
            {
                // If the database delete throws, SecureStorage.Remove is skipped and that copy
                // remains.
                await _localDBProxy.DeleteObject<object>(key, true);
                SecureStorage.Remove(key);
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }
        }
    }
}
