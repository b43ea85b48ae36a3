using Solvonix.Core.Entities.Models.Shop.Search;
using System.Collections.Generic;
using System.Threading.Tasks;
using ProductListingSearchResponse = Solvonix.DataObjects.ProductListingSearchResponse;
using SearchSuggestionResponse = Solvonix.DataObjects.SearchSuggestionResponse;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    using FilterParameter = Solvonix.Core.Entities.Models.Shop.Search.FilterParameter;
    /// <summary>
    /// Encapsulates behaviors related to querying and caching searches for the Solvonix Shop
    ///
    /// On recents...
    /// The service implementation for recents utilizes Akavache, a local
    /// cache that supports bundle limits -- in our situation we need this so we don't end
    /// up with an unmanageable number of cached searches.
    /// </summary>
    public interface ISearchService
    {
        /// <summary>
        /// Gets up to 4 of the user's most recent searches
        ///
        /// UI.Note: Searches only update when the cahce is awaited and then disposed,
        /// make sure to close the converstaion with the cache before exiting this method!
        /// </summary>
        /// <returns>A list of SearchTerm objects containing query information</returns>
        Task<IEnumerable<SearchTerm>> GetRecentSearchTermsAsync();

        /// <summary>
        /// Inserts a search into the current recent searches list
        /// </summary>
        /// <param name="search">Search to cache</param>
        /// <returns>Task representing the asynchronous insert operation</returns>
        Task CacheSearchTermAsync(SearchTerm search);

        /// <summary>
        /// Clears the search cache, destroys all internal bookkeeping
        ///
        /// UI.Note: This method cannot be called syncrhonously, it must be
        /// awaited one way or the other.  The implementation awaits a lock
        /// and work is performed on the same thread every time
        /// </summary>
        /// <returns>Task representing the asynchronous clearing operation</returns>
        Task ClearRecentSearchesAsync();

        /// <summary>
        /// Look up products using the provided filter parameters
        /// </summary>
        /// <param name="parameter">Filter parameters to build the search query</param>
        /// <returns>Search results task containing the product results</returns>
        Task<ProductListingSearchResponse> PerformSearchWithParameterAsync(FilterParameter parameter);

        /// <summary>
        /// Get the current search suggestions from the service using the specified
        /// query.
        /// </summary>
        Task<SearchSuggestionResponse> GetSearchSuggestionResponseAsync(string query);
    }
}
