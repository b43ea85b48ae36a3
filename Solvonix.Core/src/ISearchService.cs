/*
 * Declares storage of recent search terms (read, cache and clear) and a search driven by a
 * FilterParameter alone. The search returns the same response type that product listing uses.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface ISearchService
    {
        Task<List<SearchTerm>> GetRecentSearchTermsAsync();

        Task CacheSearchTerm(SearchTerm search);

        Task ClearRecentSearchs();

        Task<ProductListingSearchResponse> PerforSearchWithParameter(FilterParameter parameter);
    }
}
