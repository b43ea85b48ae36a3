/*
 * Carries the order summary, an offer, and same-day and curbside flags to the cart confirmation
 * step.
 */
using Solvonix.DataObjects;
namespace Solvonix.Core
{
    public class CartConfirmationParameter
    {
        public OrderSummaryParameter OrderSummaryParameter { get; set; }
        public Offer Offer { get; set; }
        public bool HasSameDayOrders { get; set; }
        public bool WasCurbsideCheckout { get; set; }
    }
}
