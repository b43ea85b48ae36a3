/*
 * Full product record implementing ICachedEntity<string>, covering stock, pricing, purchasing
 * options, details, Rx settings and holiday delivery text. Most members are plain data. The
 * computed flags only read stored fields and keep no state of their own.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class Product : ICachedEntity<string>
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ProductSKU { get; set; }
        public string BrandName { get; set; }

        public StockStatusEnum StockStatus { get; set; }
        public bool IsDiscontinued { get; set; }
        public string ReplacementId { get; set; }
        public string ReplacementSku { get; set; }

        public List<Asset> Assets { get; set; }
        public List<ProductOption> ProductOptions { get; set; }

		public List<ProductOption> CustomizationOptions { get; set; }
		public Price PriceSummary { get; set; }
        public List<PurchasingOption> PurchasingOptions { get; set; }
        public ShippingText ShippingText { get; set; }
        public StarRecommendedRating StarRecommendedRating { get; set; }
        public ProductDetails ProductDetails { get; set; }
        public string RxBehaviourTemplate { get; set; }

        public List<TemplateField> TemplateFields { get; set; }

        public bool RxRequiresLogin { get; set; }
        /// <summary>
        /// A product counts as Rx whenever it has a non-empty behaviour template.
        /// </summary>
        public bool IsRx => !string.IsNullOrEmpty(RxBehaviourTemplate);

        public bool IsBopusOrderItem { get; set; }
        /// <summary>
        /// An IN_STORE_ONLY item is split by IsBopusOrderItem: true gives IsBopusInStoreOnly and
        /// false gives IsInStoreOnly, so the two are never true together.
        /// </summary>
        public bool IsBopusInStoreOnly => StockStatus == StockStatusEnum.IN_STORE_ONLY && IsBopusOrderItem;
        public bool IsInStoreOnly => StockStatus == StockStatusEnum.IN_STORE_ONLY && !IsBopusOrderItem;
        public bool IsSameDayEligible { get; set; }
        /// <summary>
        /// Needs both a text and a flag. IsAlertHolidayDeliveryMessage then tells which flag values
        /// mark an alert.
        /// </summary>
        public bool HasHolidayDeliveryMessage => !string.IsNullOrEmpty(HolidayDeliveryText) && !string.IsNullOrEmpty(HolidayDeliveryFlag);
        public string HolidayDeliveryFlag { get; set; }
        public string HolidayDeliveryText { get; set; }

		public string PromotionText { get; set; }
		public FoodClubSummary FoodClubSummary { get; set; }
        public string RxFulfillmentImageUrl { get; set; }

        /// <summary>
        /// True only for a flag equal to "POST_CUTOFF" or "PDP_POST_CUTOFF", compared ignoring case
        /// under the current culture. A null flag gives false.
        /// </summary>
        public bool IsAlertHolidayDeliveryMessage()
        {
            bool isAlert = false;
            if (HolidayDeliveryFlag != null)
                if (HolidayDeliveryFlag.Equals("POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase) || HolidayDeliveryFlag.Equals("PDP_POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase))
                {
                    isAlert = true;
                }
            return isAlert;
        }

        public DateTime DateLastCached { get; set; }
        public bool IsRxFoodItem { get; set; }
        public bool IsRxOrderItem { get; set; } 
    }
}
