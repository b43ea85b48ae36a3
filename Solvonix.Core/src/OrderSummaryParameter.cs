/*
 * Bundles an order summary, the applied promo codes and whether it is shown in the cart. The
 * setters are private, so the values come only from the constructor, although the list itself can
 * still be modified.
 */
using System.Collections.Generic;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OrderSummaryParameter
    {
        public OrderSummary OrderSummary { get; private set; }

        public List<PromoCode> PromoCodesApplied { get; private set; }

        public bool InCart { get; private set; }

        public OrderSummaryParameter(OrderSummary orderSummary, List<PromoCode> promoCodesApplied, bool inCart)
        {
            this.OrderSummary = orderSummary;
            this.PromoCodesApplied = promoCodesApplied;
            this.InCart = inCart;
        }
    }
}
