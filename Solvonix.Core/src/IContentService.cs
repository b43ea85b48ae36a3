/*
 * Declares async content fetches for the shop landing screen, next repeat-delivery icon, offers
 * and buy-it-again listings, plus an asset bucket URL getter.
 */
using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Reactive.Subjects;
using System;

namespace Solvonix.Core
{
    public interface IContentService
    {
        /// <summary>
        /// Unlike GetShopLandingAsync, this returns an IObservable that can push HomeScreenLanding
        /// values, and it also accepts curbsideEmail.
        /// </summary>
        IObservable<HomeScreenLanding> GetShopLandingWithCallbackAsync(Coordinates coordinates = null, string petId = null, string curbsideEmail = null);
        Task<HomeScreenLanding> GetShopLandingAsync(Coordinates coordinates = null, string petId = null);
        Task<RepeatDeliveryIcon> GetShopLandingNextRdAsync();
        Task<List<Offer>> GetOffersAsync();
        /// <summary>
        /// numParameter defaults to 10 when omitted.
        /// </summary>
        Task<List<ProductListing>> GetBuyItAgainListAsync(string dateOptionParameter, int numParameter = 10);
        string AssetBucketUrl { get; }
    }
}
