/*
 * Declares calls for shop landing content, offers, buy-it-again listings and store configuration,
 * along with the AssetBucketUrl property.
 */
using Solvonix.DataObjects;
using Solvonix.DataObjects.DTO.Solvonix;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IContentClient : IWCTokenClient
    {
        /// <summary>
        /// All three parameters default to null, so a bare call passes no coordinates, pet id or
        /// curbside email.
        /// </summary>
        Task<HomeScreenLanding> GetShopLandingAsync(Coordinates coordinates = null, string petId = null, string curbsideEmail = null);
        Task<RepeatDeliveryIcon> GetShopLandingNextRdAsync();
        Task<List<Offer>> GetOffersAsync();
        /// <summary>
        /// numParameter defaults to 10 when omitted.
        /// </summary>
        Task<List<ProductListing>> GetBuyItAgainListAsync(string dateOptionParameter, int numParameter = 10);
        Task<StoreConfResponse> GetConfigurationAsync(StoreConfRequest request);

        string AssetBucketUrl { get; }
    }
}
