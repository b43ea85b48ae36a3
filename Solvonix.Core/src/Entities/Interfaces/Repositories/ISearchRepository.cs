/*
 * Declares storage of search terms: reading recent terms, caching one SearchTerm per call and
 * clearing them all, each as an awaitable task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shop.Search;

namespace Solvonix.Core.Entities.Interfaces.Repositories
{
    public interface ISearchRepository
    {
        Task<IEnumerable<SearchTerm>> GetRecentSearchTermsAsync();
        Task CacheSearchTerm(SearchTerm search);
        Task ClearRecentSearches();
    }
}
