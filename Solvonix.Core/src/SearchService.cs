/*
 * Runs product searches described by a FilterParameter and records the recent search terms in a
 * SearchTermStore. PerforSearchWithParameter first caches a term for every non-barcode search. It
 * then picks a product-service call by parameter type, and in two branches it changes the caller's
 * parameter object. The store is capped at _cacheLimit entries in the constructor, and
 * GetRecentSearchTermsAsync returns the entries newest first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Solvonix.DataObjects;
using Solvonix.SAL;


namespace Solvonix.Core
{
	public class SearchService : ISearchService
	{
        private readonly SearchTermStore _store;
        /// <summary>
        /// Passed to the store once in the constructor, and it applies to every cache operation
        /// after that.
        /// </summary>
        private const int _cacheLimit = 20;
        
        IProductService _productService;

        public SearchService(SearchTermStore store, IProductService productService)
        {
            _store = store;            
            _store.SetCacheLimit(_cacheLimit);
            _productService = productService;
        }

        public Task CacheSearchTerm(SearchTerm search)
        {
            return _store.UpsertAsync(search);
        }

        public async Task<List<SearchTerm>> GetRecentSearchTermsAsync()
        {
            var searchTerms = await _store.GetAllAsync();            
            // Sorting by DateLastCached in descending order puts the most recently cached term
            // first.
            return searchTerms.OrderByDescending(x => x.DateLastCached).ToList();
        }

        public async Task ClearRecentSearchs()
        {
            await _store.ClearCacheAsync();
        }

        public async Task<ProductListingSearchResponse> PerforSearchWithParameter(FilterParameter parameter)
        {
            if (parameter.FilterParameterType != FilterParameterType.Barcode)
            {
                // The query takes priority and the category title is the fallback. For example, an
                // empty Query with a category titled "Dog Food" caches "Dog Food", while an empty
                // query with no category caches nothing.
                var term = string.IsNullOrEmpty(parameter.Query) ? (parameter.Category?.Title ?? string.Empty) : parameter.Query;
                if (!string.IsNullOrEmpty(term))
                {
                    await CacheSearchTerm(new SearchTerm(parameter.SearchSuggestion, parameter.Category) { Id = term });
                }
            }

            ProductListingSearchResponse productListingResponse;

            if (parameter.FilterParameterType == FilterParameterType.Category)

            {
                // Category ids containing "brand:" are run as a text search on the category title,
                // which is also written into parameter.Query. Other categories use the listing
                // call. A null Category throws here.
                if (parameter.Category.Id.Contains("brand:"))
                {

                    parameter.Query = parameter.Category.Title.ToString();
                    productListingResponse = await _productService.SearchAsync(parameter.Query, parameter);
                }
                else
                {
                    productListingResponse = await _productService.GetProductListingAsync(parameter);
                }



            }
            else if (parameter.FilterParameterType == FilterParameterType.Barcode)
            {
                productListingResponse = await _productService.SearchAsync(parameter.Barcode, parameter);
            }

            else
            {
                // Text searches always reset the caller's Sort to value "0" and title "Most
                // Relevant" before the search runs.
                parameter.Sort.Value = "0";
                parameter.Sort.Title = "Most Relevant";
                productListingResponse = await _productService.SearchAsync(parameter.Query, parameter);
            }

            return productListingResponse;
        }
	}
}
