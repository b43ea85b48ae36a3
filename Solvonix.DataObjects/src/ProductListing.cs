/*
 * Compact product record for listings, implementing ICachedEntity<string>. It carries price,
 * rating, stock, replacement, promotion, more-options, same-day and pickup data.
 */
using System;

namespace Solvonix.DataObjects
{
    public class ProductListing : ICachedEntity<string>
    {
        public string Id { get; set; }

        public string ProductFamilyId { get; set; }
        public string BrandName { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public Price PriceSummary { get; set; }
        public StarRecommendedRating StarRecommendedRating { get; set; }
        /// <summary>
        /// Nullable here, unlike Product.StockStatus, so a listing may carry no stock status at
        /// all.
        /// </summary>
        public StockStatusEnum? StockStatus { get; set; }
        public string StockText { get; set; }
        public bool IsDiscontinued { get; set; }
        public string ReplacementId { get; set; }
        public string ReplacementSku { get; set; }

        public string PromotionText { get; set; }

        public OptionsArray MoreOptions { get; set; }

        public bool SameDayDeliveryEligible { get; set; }

		public string PickUpText { get; set; }

        public DateTime DateLastCached { get; set; }
    }
}
