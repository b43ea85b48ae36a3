/*
 * Decimal breakdown of an order's totals: subtotal, surcharges, estimated and final shipping and
 * taxes, reward, promotion and other adjustments, total and gift card charges, plus the charge to
 * the payment method and the promo codes applied.
 */
using System.Collections.Generic;
namespace Solvonix.DataObjects
{
    public class OrderSummary
    {
        public string ConfirmationEmail { get; set; }
        public string OrderConfirmationNumber { get; set; }
        public int ItemCount { get; set; }
        public decimal Subtotal { get; set; }
        public decimal Surcharges { get; set; }
        /// <summary>
        /// Nullable, unlike the other amounts, so a missing tip stays null instead of becoming 0.
        /// </summary>
        public decimal? Tip { get; set; }
        public decimal EstimatedShipping { get; set; }
        public decimal Shipping { get; set; }
        public decimal EstimatedTaxes { get; set; }
        public decimal Taxes { get; set; }
        public decimal PalsRewardDiscounts { get; set; }
        public decimal Promotions { get; set; }
        public decimal Adjustments { get; set; }
        public decimal Total { get; set; }
        public decimal GiftcardsChargeTotal { get; set; }
        public PaymentMethodCharge PaymentMethodCharge { get; set; }
        public List<PromoCode> PromoCodesApplied { get; set; }
    }
}
