/*
 * Reads and writes secure values in Akavache's BlobCache.Secure. RetrieveAsync first checks the
 * platform secure store, and if the value is there it moves it into BlobCache.Secure and deletes
 * it from the platform store. Later reads then come only from the blob cache, and RemoveAsync
 * clears only the blob cache.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class SecureStoreService : ISecureStore
    {
        private readonly IPlatformSecureStore _platformSecure;
        
        public SecureStoreService(IPlatformSecureStore platformSecureStore)
        {
            _platformSecure = platformSecureStore;
        }

        public async Task RemoveAsync(string key)
        {
            await BlobCache.Secure.Invalidate(key);
        }

        public async Task<T> RetrieveAsync<T>(string key) where T : new()
        {
            var result = await _platformSecure.RetrieveAsync<T>(key);

            if (result != null)
            {
                // The value is written to the blob cache before it is removed from the platform
                // store, so a failure in between leaves it in both places and it is not lost.
                await StoreAsync(key, result);
                await _platformSecure.RemoveAsync(key);
                return result;
            }
            
            try
            {
                // A missing key makes GetObject throw, and the catch turns that, along with any
                // other failure, into default(T).
                return await BlobCache.Secure.GetObject<T>(key);
            }
            catch (Exception ex)
            {
                return default(T);
            }
        }

        public async Task StoreAsync(string key, object item)
        {
            await BlobCache.Secure.InsertObject(key, item);
        }
    }
}
