/*
 * Holds a shopping cart's state: shipments, payment, rewards offers, promo codes, gift cards,
 * suggested addresses, curbside pickup car details, delivery instructions and tip options.
 * HasBopusItems and HasAnyNonBopusItems scan Shipments and compare each shipping method Id
 * case-insensitively with the pickup method name. A shipment whose method or Id is null counts for
 * neither check, and both checks throw if Shipments is null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.DataObjects
{
	public class Cart
	{
		/// <summary>
		/// Default shipping method Id that marks a shipment as in-store pickup.
		/// </summary>
		const string _bopusShippingMethodName = "PickupInStore";

		public string Id { get; set; }

		public string StoreId { get; set; }

		public Store StoreInfo { get; set; }

		public List<Shipment> Shipments { get; set; }

		/// <summary>
		/// Excluded from JSON, so the pickup person is kept only in memory and is lost on a
		/// serialize round trip.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public PickupPerson BopusPickupPerson { get; set; }

		public PaymentMethod PaymentMethod { get; set; }

		public string UsersPalsRewardsId { get; set; }

		public List<PalsRewardOfferRedeemable> PalsRewardsOffersAvailable { get; set; }

		public List<PalsRewardOfferRedeemable> PalsRewardsApplied { get; set; }

		public ShippingAddrress ShippingAddress { get; set; }

		public OrderSummary OrderSummary { get; set; }

		public List<GiftCard> GiftCard { get; set; }

		public List<PromoCode> PromoCodesApplied { get; set; }

		public System.DateTime LastModified { get; set; }

		/// <summary>
		/// Nullable, so an unchecked cart stays distinct from one found invalid.
		/// </summary>
		public bool? IsValid { get; set; }

		public List<ShippingAddrress> SuggestedAddresses { get; set; }

		public bool ApplePayRequiresInfo { get; set; }
		public bool ShowApplePayButton { get; set; }

		/// <summary>
		/// Checks to see if cart has any BOPUS shipments.
		/// </summary> 
		/// <param name="fieldId">Field in shipping method to check.</param>
		public bool HasBopusItems(string fieldId = _bopusShippingMethodName)
			=> Shipments.Any(s => s.ShippingMethod != null && s.ShippingMethod.Id?.Equals(fieldId, System.StringComparison.OrdinalIgnoreCase) == true);

		/// <summary>
		/// Checks to see if cart has any items that aren't BOPUS
		/// </summary>
		/// <param name="fieldId">Field in shipping method to check.</param>
		public bool HasAnyNonBopusItems(string fieldId = _bopusShippingMethodName)
			=> Shipments.Any(s => s.ShippingMethod?.Id?.Equals(fieldId, System.StringComparison.OrdinalIgnoreCase) == false);

		public bool HasCompleteCareOneTimePurchase { get; set; }

		public bool HasCompleteCareNewlyScheduledRepeatDelivery { get; set; }

		public bool HasCompleteCareEmptyCategoryFulfillment { get; set; }

		/// <summary>
		/// Get-only and created empty, so callers add names to this list rather than replacing it,
		/// and it is not null.
		/// </summary>
		public List<string> CompleteCareEmptyCategoryFulfillmentNames { get; } = new List<string>();

		/// <summary>
		/// These five curbside fields describe the car for a pickup and mirror the fields sent in
		/// CurbsideUpdate.
		/// </summary>
		public string CurbsideBopusCarBrand { get; set; }

		public string CurbsideBopusCarModel { get; set; }

		public string CurbsideBopusCarColor { get; set; }

		public string CurbsideBopusCarStyle { get; set; }

		public string CurbsideBopusCarLicensePlateNumber { get; set; }

		public bool SelectCurbsideByDefault { get; set; }

		public string DeliveryInstructions { get; set; }

		public bool HasSameDayDeliveryProducts { get; set; }

		public List<TipOption> TipOptions { get; set; }

		/// <summary>
		/// Kept as decimal so the money amount avoids binary rounding. TipOptions lists the
		/// choices, and this holds the one in use.
		/// </summary>
		public decimal CurrentTipAmount { get; set; }

		public bool FinancingSelected { get; set; }
	}
}
