/*
 * Bundles a cart with its banner text, its saved products, a message for a promo code that was not
 * added, and a flag to refresh the recommended list.
 */
using System.Collections.Generic;
using Solvonix.DataObjects;
namespace Solvonix.Core
{
    public class CartAggregate
    {
        public Cart Cart { get; set; }
        public string BannerText { get; set; }
        public List<InCartProduct> SavedProducts { get; set; }
        public string PromoCodeNotAddedMessage { get; set; } = null;
        public bool RefreshRecommendedList { get; set; } = false;
    }
}
