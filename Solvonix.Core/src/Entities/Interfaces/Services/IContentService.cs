/*
 * Asynchronous read contract for shop content; each method returns a Task of a list or a landing
 * model, and only the landing and buy-it-again calls take arguments, most of them optional.
 */
using Solvonix.Core.Entities.Models.Shop;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.Entities.Models.Shop.Search;
using Offer = Solvonix.DataObjects.Offer;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Offers, landing content, banners and reorder lists.
    /// </summary>
    public interface IContentService
    {
        Task<List<Offer>> GetOffersAsync();
        /// <summary>
        /// Each argument defaults to null, so callers pass only the location, pet id or curbside
        /// email they have.
        /// </summary>
        Task<ShopLandingData> GetShopLandingAsync(Coordinates coordinates = null, string petId = null, string curbsideEmail = null);
        Task<List<SponsoredBanner>> GetRmnHomeScreenBannersAsync();
        /// <summary>
        /// numParameter defaults to 10 items.
        /// </summary>
        Task<List<ProductListing>> GetBuyItAgainListAsync(string dateOptionParameter, int numParameter = 10);
    }
}
