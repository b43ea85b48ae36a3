/*
 * Wraps a cart with its saved-for-later products, a promo-code-not-added message and two boolean
 * flags.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class CartAggregate
    {
        public Cart Cart { get; set; }
        public List<InCartProduct> SavedProducts { get; set; }
        public string PromoCodeNotAddedMessage { get; set; }
        public bool RefreshRecommendedList { get; set; }
        public bool IsFromCart { get; set; }
    }
}
