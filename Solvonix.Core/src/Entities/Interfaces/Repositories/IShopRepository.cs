/*
 * Declares data access for the shop landing data, a recently viewed product list that is updated
 * one listing at a time, and sponsored home-screen banners.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.Entities.Models.Shop.Search;

namespace Solvonix.Core.Entities.Interfaces.Repositories
{
    public interface IShopRepository
    {
        /// <summary>
        /// Every argument is optional; with none, coordinates, pet id and curbside email are null
        /// and ignoreCache is false.
        /// </summary>
        Task<ShopLandingData> GetShopLandingDataAsync(Coordinates coordinates = null, string petId = null,
                                                      string curbsideEmail = null, bool ignoreCache = false);

        Task UpdateRecentlyViewedAsync(ProductListing productListing);
        Task<List<ProductListing>> GetRecentlyViewedProductsAsync();
        Task<List<SponsoredBanner>> GetRmnHomeScreenBannersAsync();
        
    }
}
