/*
 * Declares asynchronous catalog reads: recommendations, single products, reviews, search
 * suggestions, category listings, free-text search, featured slider assets and category data.
 * Through IWCTokenClient it also carries InvalidateTokens.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;
using System.Collections.Generic;

namespace Solvonix.SAL
{
    public interface IProductClient: IWCTokenClient
    {
        /// <summary>
        /// Every argument defaults to null, so a call with no arguments passes nulls for user,
        /// product, category, count and offset.
        /// </summary>
        Task<ProductListingSearchResponse> GetRecomendedProductsAsync(int? userId = null, string productId = null, int? categoryId = null, int? num = null, int? offset = null);
        Task<Product> GetProductAsync(string productId, string cameFrom = null, string userZipCode = null);
        Task<ReviewResponse> GetReviewsAsync(string productId, int num, int offset, string sort, string filter);
        Task<SearchSuggestionResponse> GetSearchSuggestionResponseAsync(string query);
        /// <summary>
        /// Unlike SearchAsync, this takes a category id and a same-day delivery flag as required
        /// arguments and makes the query optional; paging is by offset and item count.
        /// </summary>
        Task<ProductListingSearchResponse> GetProductListingAsync(string categoryId, int offset, int numberOfItems, CategoryBucket sortFacet, bool sameDayDeliveryFilter, string query = null, IEnumerable<Filter> filters = null, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null);

        Task<ProductListingSearchResponse> SearchAsync(string query, int offset, int numberOfItems, CategoryBucket sortFacet, IEnumerable<Filter> filters = null, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null);

        Task<List<Asset>> GetFeaturedImageSliderAsync();
        Task<Category> GetCategoryAsync(string id);
        Task<CategoryInfo> GetCategoryInfoAsync(string id);
    }
}
