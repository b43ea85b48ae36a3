/*
 * Checkout totals and order identifiers for display. Every amount is stored independently, so no
 * field here is computed from the others and nothing checks that Total matches the parts.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class OrderSummary
    {
        public string ConfirmationEmail { get; set; }
        public string OrderConfirmationNumber { get; set; }
        public int ItemCount { get; set; }
        public decimal Subtotal { get; set; }
        public decimal Surcharges { get; set; }
        /// <summary>
        /// Nullable, so a missing tip stays distinct from a zero tip.
        /// </summary>
        public decimal? Tip { get; set; }
        public decimal EstimatedShipping { get; set; }
        public decimal Shipping { get; set; }
        public decimal Taxes { get; set; }
        public decimal Donation { get; set; }
        public decimal PalsRewardDiscounts { get; set; }
        public decimal Promotions { get; set; }
        public decimal TotalBeforeTaxes { get; set; }
        public string ShippingToolTipText { get; set; }
        public decimal Total { get; set; }
        public decimal GiftCardsChargeTotal { get; set; }
        /// <summary>
        /// The payment method charge and the gift card total are kept as separate fields.
        /// </summary>
        public Payment.PaymentMethodCharge PaymentMethodCharge { get; set; }
        public List<PromoCode> PromoCodesApplied { get; set; }
        public OrderSummaryMixpanelProperties MixpanelProperties { get; set; }
        /// <summary>
        /// Membership info plus its discount amount and label.
        /// </summary>
        public Models.Membership.VitalCareInfo VitalCareInfo { get; set; }
        public decimal VitalCareDiscounts { get; set; }
        public string VitalCareDiscountsLabel { get; set; }
    }
}
