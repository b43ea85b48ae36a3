/*
 * Models a product as served to the shop: identity, stock state, pricing, media, options, delivery
 * text, ratings, prescription data and promotions. Several read-only properties derive their value
 * from stored fields rather than holding their own. IsRx follows the Rx template, the two in-store
 * flags combine StockStatus with IsBopusOrderItem, and the holiday checks read the holiday text
 * and flag. Option, purchasing option and shipping text types come from Solvonix.DataObjects
 * through using aliases.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Models.Klarna;
using Solvonix.Core.Entities.Models.Membership;
using Solvonix.Core.Entities.Models.PalsPerks;
using Solvonix.Core.Entities.Models.Shared;
using System;
using System.Collections.Generic;
using ProductOption = Solvonix.DataObjects.ProductOption;
using PurchasingOption = Solvonix.DataObjects.PurchasingOption;
using ShippingText = Solvonix.DataObjects.ShippingText;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class Product
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ProductSKU { get; set; }
        public string BrandName { get; set; }
        public StockStatusEnum StockStatus { get; set; }
        public bool IsDiscontinued { get; set; }
        public bool IsRepeatDeliveryEligible { get; set; }
        public string ReplacementId { get; set; }
        public string ReplacementSku { get; set; }
        public List<Asset> Assets { get; set; }
        public List<ProductOption> ProductOptions { get; set; }
        public List<ProductOption> CustomizationOptions { get; set; }
        /// <summary>
        /// GetActualPrice on this object yields the effective price, optionally the Repeat Delivery
        /// one.
        /// </summary>
        public Price PriceSummary { get; set; }
        public List<PurchasingOption> PurchasingOptions { get; set; }
        public ShippingText ShippingText { get; set; }
        public string RdShippingText { get; set; }
        public string RdShippingTextAccessibility { get; set; }
        public StarRecommendedRating StarRecommendedRating { get; set; }
        public ProductDetails ProductDetails { get; set; }
        public string RxBehaviourTemplate { get; set; }
        public List<TemplateField> TemplateFields { get; set; }
        public bool RxRequiresLogin { get; set; }
        /// <summary>
        /// A product counts as prescription whenever RxBehaviourTemplate is non-empty;
        /// RxRequiresLogin, IsRxFoodItem and IsRxOrderItem are separate and not consulted.
        /// </summary>
        public bool IsRx { get => !string.IsNullOrEmpty(RxBehaviourTemplate); }
        public bool IsBopusOrderItem { get; set; }
        /// <summary>
        /// IN_STORE_ONLY stock splits two ways: with IsBopusOrderItem true it is
        /// IsBopusInStoreOnly, otherwise IsInStoreOnly, so at most one of the two is ever true.
        /// </summary>
        public bool IsBopusInStoreOnly { get => StockStatus == StockStatusEnum.IN_STORE_ONLY && IsBopusOrderItem; }
        public bool IsInStoreOnly { get => StockStatus == StockStatusEnum.IN_STORE_ONLY && !IsBopusOrderItem; }
        public bool IsSameDayEligible { get; set; }
        /// <summary>
        /// Both HolidayDeliveryText and HolidayDeliveryFlag must be non-empty; either one alone
        /// gives false.
        /// </summary>
        public bool HasHolidayDeliveryMessage { get => !string.IsNullOrEmpty(HolidayDeliveryText) && !string.IsNullOrEmpty(HolidayDeliveryFlag); }
        public string HolidayDeliveryFlag { get; set; }
        public string RepeatDeliveryOrderId { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime NextRepeatDeliveryShipDate { get; set; }
        public string HolidayDeliveryText { get; set; }
        public string PromotionText { get; set; }
        public PalsPerksSummary FoodClubSummary { get; set; }
        public PalsPerksSummary SuppliesClubSummary { get; set; }
        public string RxFulfillmentImageUrl { get; set; }

        /// <summary>
        /// True only for POST_CUTOFF or PDP_POST_CUTOFF, compared case-insensitively under the
        /// current culture; a null flag gives false, and unlike HasHolidayDeliveryMessage the text
        /// is ignored.
        /// </summary>
        public bool IsAlertHolidayDeliveryMessage()
        {
            return HolidayDeliveryFlag != null && (HolidayDeliveryFlag.Equals("POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase) || HolidayDeliveryFlag.Equals("PDP_POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase));
        }
    public VitalCareInfo VitalCareInfo { get; set; }
        public bool IsRxFoodItem { get; set; }
        public bool IsRxOrderItem { get; set; }
        public List<PrescriptionInfo> PrescriptionsInfo { get; set; }
        public KlarnaInfo KlarnaInfo { get; set; }
        public List<ProductPromotion> Promotions { get; set; }
    }
}
