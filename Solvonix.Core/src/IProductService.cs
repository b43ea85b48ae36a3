/*
 * Declares the asynchronous catalog calls: recommendations, single products, paged reviews, search
 * suggestions, listings by filter or by text, featured sliders, banner offers, recently viewed
 * items and categories. Listing and text search take the same optional store and coordinate
 * arguments and return the same response type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IProductService
    {
        Task<List<ProductListing>> GetRecomendedProductsAsync(int? userId = null, string productId = null, bool refreshCachedList = false);

        Task<Product> GetProductByIdAsync(string productId, string cameFrom = null, string userZipCode = null);

        /// <summary>
        /// num and offset select a page of reviews. sort and filter are optional and stay null
        /// unless a caller supplies them.
        /// </summary>
        Task<ReviewResponse> GetReviewsAsync(string productId, int num, int offset, string sort = null, string filter = null);

        Task<SearchSuggestionResponse> GetSearchSuggestionResponseAsync(string query);

        Task<ProductListingSearchResponse> GetProductListingAsync(FilterParameter parameter, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null);

        Task<ProductListingSearchResponse> SearchAsync(string search, FilterParameter parameter, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null);

        Task<List<Asset>> GetFeaturedImageSliderAsync();

        Task<string> GetBannerOfferAsync();

        /// <summary>
        /// Takes the same ViewedProductListing type that GetRecentlyViewedProducts returns as a
        /// list.
        /// </summary>
        Task UpdateRecentlyViewedAsync(ViewedProductListing product);

        Task<List<ViewedProductListing>> GetRecentlyViewedProducts();

        Task<Category> GetCategoryAsync(string id);

        Task<CategoryInfo> GetCategoryInfoAsync(string id);
    }
}
