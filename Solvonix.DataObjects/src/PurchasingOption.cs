/*
 * One way to buy a product, with its display texts, special offer, zip code, same-day
 * requirements, cut-off and delivery dates, price and quantity limit.
 */
using System;

namespace Solvonix.DataObjects
{
    public class PurchasingOption
    {
		/// <summary>
		/// Fixed kebab-case identifiers for the purchasing option kinds: one-time, repeat add-on,
		/// repeat, in-store pickup and same-day.
		/// </summary>
		public const string OneTimeDelivery = "one-time-delivery";
	    public const string RepeatDeliveryAddOn = "repeat-delivery-add-on";
		public const string RepeatDelivery = "repeat-delivery";
	    public const string BopusDelivery = "pick-up-in-store";
        public const string SameDayDelivery = "same-day-delivery";

        public string Id { get; set; }
        public string Text { get; set; }
        public string SubText { get; set; }

        public string SpecialOffer { get; set; }
        public string SpecialOfferId { get; set; }

		public string DeliveryZipCode { get; set; }
		public string SameDayRequirements { get; set; }
		public DateTime? CutOffDate { get; set; }
		public DateTime? DeliveryDate { get; set; }
        public Price Price { get; set; }

        public ProductOption RepeatDeliveryOptions { get; set; }

		public string PromotionalText { get; set; }

		public int? LimitQuantity { get; set; }
		public string ExtraInstructions { get; set; }
    }
}
