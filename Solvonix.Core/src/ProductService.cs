/*
 * Wraps the product client and two local stores into one service for screens that show products.
 * Most methods pass their arguments straight to the client and return its task unchanged.
 * Recommendations are kept in memory after the first fetch and reused until a caller asks for a
 * refresh. Recently viewed products go to a local store capped at the same count that reads
 * return. Listing and search calls turn a filter parameter object into the client's separate
 * arguments.
 */
using System.Threading.Tasks;
using Solvonix.SAL;
using System.Collections.Generic;
using Solvonix.DataObjects;
using System.Linq;
using Newtonsoft.Json;
using System;

namespace Solvonix.Core
{
    public class ProductService : IProductService
    {
        private readonly ISolvonixClient _solvonixClient;
        private readonly RecentlyViewedProductsStore _productStore;
        private readonly CategoryListStore _categoryStore;
        /// <summary>
        /// Both counts are 5: the first is how many recommendations are requested, the second is
        /// the store's cache limit and the read limit for recently viewed products.
        /// </summary>
        private const int _numberOfProductRecomendations = 5;
        private const int _numberOfRecentlyViewedProducts = 5;
        private const string _categoryListId = "CategoryListId";

        /// <summary>
        /// Shared by every caller of this instance and never cleared here, so the first fetched
        /// list is returned until a caller passes refreshCachedList.
        /// </summary>
        private List<ProductListing> _cachedRecommendedList;
        public ProductService(ISolvonixClient solvonixClient, RecentlyViewedProductsStore productStore, CategoryListStore categoryStore)
        {
            _solvonixClient = solvonixClient;
            _productStore = productStore;
            _categoryStore = categoryStore;
            // Gives the store the same limit that GetRecentlyViewedProducts applies, so storage
            // and reads agree on 5 items.
            _productStore.SetCacheLimit(_numberOfRecentlyViewedProducts);
        }

        public async Task<List<ProductListing>> GetRecomendedProductsAsync(int? userId = null, string productId = null, bool refreshCachedList = false)
        {
            // On a cache hit, userId and productId are ignored, so a list fetched for one user or
            // product is returned for any other.
            if (_cachedRecommendedList != null && !refreshCachedList)
            {
               return _cachedRecommendedList;
            }else
            {
                // Passes null for the third argument and asks for 5 results, then replaces the
                // cache with the response's Results.
                _cachedRecommendedList = (await _solvonixClient.ProductClient.GetRecomendedProductsAsync(userId, productId, null, _numberOfProductRecomendations)).Results; 
                return _cachedRecommendedList;
           }
        }

        public Task<Product> GetProductByIdAsync(string id, string cameFrom = null, string userZipCode = null)
        {
            return _solvonixClient.ProductClient.GetProductAsync(id, cameFrom, userZipCode);
        }

        public Task<ReviewResponse> GetReviewsAsync(string productId, int num, int offset, string sort, string filter)
        {
            return _solvonixClient.ProductClient.GetReviewsAsync(productId, num, offset, sort, filter);
        }

        public Task<SearchSuggestionResponse> GetSearchSuggestionResponseAsync(string query)
        {
            return _solvonixClient.ProductClient.GetSearchSuggestionResponseAsync(query);
        }

        public Task<List<Asset>> GetFeaturedImageSliderAsync()
        {
            return _solvonixClient.ProductClient.GetFeaturedImageSliderAsync();
        }

        public Task<ProductListingSearchResponse> GetProductListingAsync(FilterParameter parameter, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null)
        {
            var serializedValue = JsonConvert.SerializeObject(parameter);
            // Uses the category id when Category is set and falls back to the search suggestion
            // id, so one of the two must be non-null or this line throws.
            var category = parameter.Category?.Id ?? parameter.SearchSuggestion.Id;

            return _solvonixClient.ProductClient.GetProductListingAsync(
                category,
                parameter.Offset,
                parameter.NumberOfItems,
                parameter.Sort,
                parameter.SameDayDeliveryFilter,
                null,
                parameter.GetFilters(),
                cameFrom,
                preferredStoreId, pickupStoreId, coordinates);
        }

        public async Task<ProductListingSearchResponse> SearchAsync(string search, FilterParameter parameter, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null)
        {
            // Barcode-type filters search by the barcode text, and every other type searches by
            // the free-text query.
            string query = parameter.FilterParameterType == FilterParameterType.Barcode ? parameter.Barcode : parameter.Query;

            return await _solvonixClient.ProductClient.SearchAsync(
                query,
                parameter.Offset,
                parameter.NumberOfItems,
                parameter.Sort,
                parameter.GetFilters(),
                cameFrom,
                preferredStoreId, pickupStoreId, coordinates);
        }

        public Task<string> GetBannerOfferAsync()
        {
            // Returns fixed text as an already completed task without calling the client.
            return Task.FromResult("Free Shipping on $49");
        }

        public async Task UpdateRecentlyViewedAsync(ViewedProductListing product)
        {
            await _productStore.UpsertAsync(product);
        }

        public async Task<List<ViewedProductListing>> GetRecentlyViewedProducts()
        {
            var storedProducts = await _productStore.GetAllAsync();
            // Keeps the last 5 items in the order the store returns them; a store holding fewer
            // returns all of them, and an empty store returns an empty list.
            return storedProducts.TakeLast(_numberOfRecentlyViewedProducts).ToList();
        }

        public Task<Category> GetCategoryAsync(string id)
        {
            return _solvonixClient.ProductClient.GetCategoryAsync(id);
        }

        public Task<CategoryInfo> GetCategoryInfoAsync(string id)
        {
            return _solvonixClient.ProductClient.GetCategoryInfoAsync(id);
        }
    }
}
