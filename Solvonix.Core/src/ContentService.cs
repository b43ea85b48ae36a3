/*
 * Serves content from the remote content client. Shop landing data can also go through
 * ShopLandingStore, keyed as "ShopLanding", as an observable. The other methods pass their calls
 * straight through to the client.
 */
using Akavache;
using Solvonix.DataObjects;
using Solvonix.SAL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class ContentService : IContentService
    {
        readonly ISolvonixClient _solvonixClient;
        private readonly ShopLandingStore _shopLandingStore;

        public ContentService(ISolvonixClient solvonixClient, ShopLandingStore shopLandingStore)
        {
            _solvonixClient = solvonixClient;
            _shopLandingStore = shopLandingStore;
        }
        public Task<List<Offer>> GetOffersAsync()
        {
            return _solvonixClient.ContentClient.GetOffersAsync();
        }

        /// <summary>
        /// Uses the fixed key "ShopLanding". Coordinates, petId and curbsideEmail reach the fetch
        /// delegate but are not part of the key.
        /// </summary>
        public IObservable<HomeScreenLanding> GetShopLandingWithCallbackAsync(Coordinates coordinates = null, string petId = null, string curbsideEmail = null)
        {
            return _shopLandingStore.GetAndFetchLatest("ShopLanding", async () =>
            {
                return await _solvonixClient.ContentClient.GetShopLandingAsync(coordinates, petId, curbsideEmail);
            });
        }

        public Task<RepeatDeliveryIcon> GetShopLandingNextRdAsync() => _solvonixClient.ContentClient.GetShopLandingNextRdAsync();

        /// <summary>
        /// Direct fetch that bypasses the store and always sends a null curbside email.
        /// </summary>
        public Task<HomeScreenLanding> GetShopLandingAsync(Coordinates coordinates, string petId) => _solvonixClient.ContentClient.GetShopLandingAsync(coordinates, petId, null);

        /// <summary>
        /// numParameter defaults to 10 items when the caller gives no count.
        /// </summary>
        public async Task<List<ProductListing>> GetBuyItAgainListAsync(string dateOptionParameter, int numParameter = 10) =>
            await _solvonixClient.ContentClient.GetBuyItAgainListAsync(dateOptionParameter, numParameter);

        public string AssetBucketUrl => _solvonixClient.ContentClient.AssetBucketUrl;
    }
}
