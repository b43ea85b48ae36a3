/*
 * Declares a generic asynchronous store of entities keyed by TKey, with read-all, delete by key,
 * upsert and a cache limit setter. Entities must implement ICachedEntity<TKey>.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IStore<TEntity, TKey> where TEntity : ICachedEntity<TKey>
    {
        Task<List<TEntity>> GetAllAsync();

        Task DeleteAsync(TKey id);

        Task UpsertAsync(TEntity entity);

        void SetCacheLimit(int limit);
    }
}
