/*
 * Declares saving and reading a cached Store, plus two display-name lookups.
 * GetBestStoreDisplayNameAsync's optional nearest store, prefix flag and fallback text default to
 * null, true and null.
 */
using Solvonix.Core.Entities.Models.Shared;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Repositories
{
    public interface IMyStoreRepository
    {
        Task<string> GetBestStoreDisplayNameAsync(Store nearestStore = null, bool usePrefix = true, string fallbackText = null);
        Task<string> GetMyStoreDisplayNameAsync();
        Task SaveMyStoreAsync(Store store);
        Task<Store> GetCachedMyStoreAsync();
    }
}
