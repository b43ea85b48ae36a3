/*
 * Holds a full cart: shipments with their products and methods, payment, address, rewards, promo
 * codes, gift cards, tips, donation SKUs, repeat-delivery data and per-platform checkout flags.
 * Its two helpers scan Shipments for a shipping method Id that matches fieldId, ignoring case. One
 * reports whether any shipment is in-store pickup and the other whether any is not. Both need
 * Shipments to be set, since Any throws on a null list.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Klarna;
using Solvonix.Core.Entities.Models.Membership;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Checkout;
using Solvonix.Core.Entities.Models.Shop.Payment;
using PalsRewardOfferRedeemable = Solvonix.DataObjects.PalsRewardOfferRedeemable;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class Cart
    {
        /// <summary>
        /// Default fieldId for both helpers, matched ignoring case.
        /// </summary>
        private const string BopusShippingMethodName = "PickupInStore";
        public string Id { get; set; }
        public bool ShippingAddressRequired { get; set; }
        public bool? IsValid { get; set; }
        public bool ApplePayRequiresInfo { get; set; }
        public bool ShowApplePayButton { get; set; }
        public bool HasCompleteCareOneTimePurchase  { get; set; }
        public bool HasCompleteCareNewlyScheduledRepeatDelivery { get; set; }
        public bool HasCompleteCareEmptyCategoryFulfillment { get; set; }
        public bool SelectCurbsideByDefault { get; set; }
        public string DeliveryInstructions { get; set; }
        public bool HasSameDayDeliveryProducts { get; set; }
        public string SddWindowId { get; set; }
        public string SddWindowFieldId { get; set; }
        public List<TipOption> TipOptions { get; set; }
        public decimal CurrentTipAmount { get; set; }
        public bool FinancingSelected { get; set; }
        public string DeliveryMethodsAlertText { get; set; }
        /// <summary>
        /// Kept out of JSON, so the pickup person exists only on the in-memory object and is
        /// dropped on a serialize round trip.
        /// </summary>
        [JsonIgnore] public PickupPerson BopusPickupPerson { get; set; }
        /// <summary>
        /// Getter-only and initialized empty, so it is never null and is filled in place rather
        /// than replaced.
        /// </summary>
        public List<string> CompleteCareEmptyCategoryFulfillmentNames { get; } = new List<string>();
        public Store StoreInfo { get; set; }
        public List<Shipment> Shipments { get; set; }
        public PaymentMethod PaymentMethod { get; set; }
        public List<PalsRewardOfferRedeemable> PalsRewardsCoupons { get; set; }
        public List<PalsRewardOfferRedeemable> PalsRewardsApplied { get; set; }
        public ShippingAddress ShippingAddress { get; set; }
        public OrderSummary OrderSummary { get; set; }
        public List<GiftCard> GiftCard { get; set; } 
        public List<PromoCode> PromoCodesApplied { get; set; }
        public List<ShippingAddress> SuggestedAddresses { get; set; }
        public DonationSku DonationSkus { get; set; }
        public CartRepeatDeliveryInfo RepeatDelivery { get; set; }
        public bool RdViaSddOptedIn { get; set; }
        public bool RdViaSddSmsOptedIn { get; set; }
        public VitalCareInfo VitalCareInfo { get; set; }
        public bool iOSGuestCheckoutEnabled { get; set; }
        public bool AndroidGuestCheckoutEnabled { get; set; }
        public bool ShowApplePayButtonOnCart { get; set; }
        public KlarnaInfo KlarnaInfo { get; set; }
        
        /// <summary>
        /// Shipments without a method or method Id are skipped; for example, an Id of
        /// "pickupinstore" matches the default.
        /// </summary>
        public bool HasBopusItems(string fieldId = BopusShippingMethodName)
        {
            return Shipments.Any(s => s.ShippingMethod != null && s.ShippingMethod.Id?.Equals(fieldId, System.StringComparison.OrdinalIgnoreCase) == true);
        }
        
        /// <summary>
        /// A null method or Id yields null rather than false, so such shipments don't count here
        /// either; if no shipment has a method Id, both helpers return false.
        /// </summary>
        public bool HasAnyNonBopusItems(string fieldId = BopusShippingMethodName)
        {
            return Shipments.Any(s => s.ShippingMethod?.Id?.Equals(fieldId, System.StringComparison.OrdinalIgnoreCase) == false);
        }
    }
}
