using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.Entities.Models.Shop.Search;
using ProductListingSearchResponse = Solvonix.DataObjects.ProductListingSearchResponse;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    /// <summary>
    /// Contract for catalog calls: product listings, categories, product details, reviews,
    /// recommendations and ad tracking. The two category lookups take different ids.
    /// GetCategoryAsync takes the display name and GetCategoryInfoAsync takes the SEO name, so one
    /// cannot be passed to the other.
    /// </summary>
    public interface IProductService
    {
        /// <summary>
        /// Gets the products in a given category by search query
        /// </summary>
        /// <param name="category">Display name for the category</param>
        /// <returns>List of products matching the query criteria</returns>
        Task<List<ProductListing>> GetProductsAsync(string category);

        /// <summary>
        /// Gets a category by its name
        /// 
        /// UI.Note: This differs from GetCategoryInfoAsync in that it
        /// returns only the products contained in this category
        /// </summary>
        /// <param name="id">Display name for the category</param>
        /// <returns>ShopCategory containing the category products</returns>
        Task<ShopCategory> GetCategoryAsync(string id);

        /// <summary>
        /// Gets metadata for a category
        ///
        /// UI.Note: This differs from GetCategoryAsync in that it
        /// contains filters and image URI
        /// </summary>
        /// <param name="id">Seo category name (not the same as display name)</param>
        /// <returns>CategoryInfo containing page metadata</returns>
        Task<CategoryInfo> GetCategoryInfoAsync(string id);

        /// <summary>
        /// Get the product details for a specific product (PDP)
        /// </summary>
        /// <param name="id">Product ID, must not be null</param>
        /// <param name="cameFrom">Location information for where the product user came from</param>
        /// <param name="zipCode">User's zip code for delivery/shipping information</param>
        /// <param name="sponsoredAdId">Sponsored ad ID</param>
        /// <returns>Product details</returns>
        Task<Product> GetProductByIdAsync(string id, string cameFrom, string zipCode, string sponsoredAdId);

        /// <summary>
        /// Get information for other products customers also viewed and bought
        /// </summary>
        /// <param name="userId">User id, optional for guest users</param>
        /// <param name="productId">Product ID, optional</param>
        /// <param name="categoryId">Optional</param>
        /// <param name="num">Number of items to return</param>
        /// <param name="offset">The number of search results to skip in the seletion, usually 0</param>
        /// <returns>List of products customers also view and buy</returns>
        Task<ProductListingSearchResponse> GetRecomendedProductsAsync(int? userId = null, string productId = null, int? categoryId = null, int? num = null, int? offset = null);

        /// <summary>
        /// Gets reviews for a product id one page at a time, using number as the page size and
        /// offset as the skip count. The sort order and filter are passed as plain strings.
        /// </summary>
        Task<ReviewSummary> GetReviewsAsync(string id, int number, int offset, string sortOrder, string filter);

        /// <summary>
        /// Gets information about whether the current product allows its AddOn's to be subscribed with Repeat Delivery
        /// As well as information about each individual add'l product.
        ///
        /// If this method fails, the product can still be purchased and it will show as unavailable to purchase with the Repeat Delivery.
        /// </summary>
        Task<ProductRepeatDeliveryAddOnOptions> GetProductRepeatDeliveryAddOnOptions(string productProductSKU, string userZipCode);

        /// <summary>
        /// Track Ad impression / click
        /// </summary>
        /// <param name="banner">banner info</param>
        /// <param name="isClicked">if the ad clicked</param>
        /// <returns>task</returns>
        Task TrackAdImpressionAsync(SponsoredBanner banner, bool isClicked = false);
    }
}
