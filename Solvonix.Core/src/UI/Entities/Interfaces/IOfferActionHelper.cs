/*
 * Builds, asynchronously, an Action for an offer from a Xamarin.Forms navigation, an optional
 * category, optional landing data and a login flag. The caller can run the Action later.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Entities.Models.Shop;
using Xamarin.Forms;
using Offer = Solvonix.DataObjects.Offer;

namespace Solvonix.Core.UI.Entities.Interfaces
{
    public interface IOfferActionHelper
    {
        Task<Action> GetOfferAction(Offer offer, INavigation navigation, ShopCategory category = null, ShopLandingData homeScreenLanding = null, bool isUserLoggedIn = false);
        
    }
}
