/*
 * Describes one product line in the cart: identity, price, quantity, prescription data, purchasing
 * and customization options, holiday delivery messaging, fresh-pet subscription fields, weight
 * limits, replacement info and delivery eligibility. Three members compute values from stored
 * ones. The two holiday checks read HolidayDeliveryFlag and HolidayDeliveryText, and the
 * repeat-delivery check reads the FieldId of PurchasingOptionsFilled. Two members are left out of
 * JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.Entities.Models.Shop.Vet;
using ProductOptionFilled = Solvonix.DataObjects.ProductOptionFilled;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class InCartProduct
    {   
        /// <summary>
        /// True only when HolidayDeliveryFlag is POST_CUTOFF or PDP_POST_CUTOFF, compared ignoring
        /// case under the current culture. A null flag or any other value gives false, and the text
        /// is not checked.
        /// </summary>
        public bool IsAlertHolidayDeliveryMessage()
        {
            var isAlertHolidayDeliveryMessage = false;
            if (HolidayDeliveryFlag != null && (HolidayDeliveryFlag.Equals("POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase) || HolidayDeliveryFlag.Equals("PDP_POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase))) isAlertHolidayDeliveryMessage = true;
            return isAlertHolidayDeliveryMessage;
        }
        public string Id { get; set; }
        public string OrderItemId { get; set; }
        public string BrandName { get; set; }
        public string Sku { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public Price UserPrice { get; set; }
        public int? StoreId { get; set; }
        public int Quantity { get; set; }
        public string OrderStatus { get; set; }
        public bool CanSplitRxShipment { get; set; }
        public bool IsRxMedicine { get; set; }
        public bool IsDonationSku { get; set; }
        public bool IsRxDiet { get; set; }
        public RxInfo RxInfo { get; set; }
        public ProductOptionFilled PurchasingOptionsFilled { get; set; }
        public List<ProductOptionFilled> CustomizationOptions { get; set; }
        /// <summary>
        /// Requires both text and flag to be non-empty but accepts any flag value. For example,
        /// flag "X" with text set returns true here but false from the alert check above.
        /// </summary>
        public bool HasHolidayDeliveryMessage => !string.IsNullOrEmpty(HolidayDeliveryText) && !string.IsNullOrEmpty(HolidayDeliveryFlag);
        public string HolidayDeliveryFlag { get; set; }
        public string HolidayDeliveryText { get; set; }
        public List<TemplateField> TemplateFields { get; set; }
        public List<ProductOptionFilled> ProductOptions { get; set; }
        public List<ProductDeliveryMethod> PurchasingOptions { get; set; }
        [JsonIgnore]
        public bool HasRepeatDeliverySelected => PurchasingOptionsFilled?.FieldId == "repeat-delivery";
        public bool HasRxOptions { get; set; }
        public string AppInternalPetId { get; set; }
        public string PgrPetId { get; set; }
        public bool IsFreshPetItem { get; set; }
        public string ItemPrice { get; set; }
        public string FreshPetSubscriptionTitle { get; set; }
        public string FreshPetSubscriptionValue { get; set; }
        public string FreshPetSubscriptionFieldId { get; set; }
        public FreshPetCartCharacteristics FreshPetCharacteristics { get; set; }
        /// <summary>
        /// Explicit camelCase JSON names for the three weight-restriction properties, so renaming
        /// the C# properties leaves the wire names unchanged.
        /// </summary>
        [JsonProperty("hasRxWeightRestriction")]
        public bool HasRxWeightRestriction
        {
            get;
            set;
        }
        [JsonProperty("rxWeightRestrictionMin")]
        public double RxWeightRestrictionMin
        {
            get;
            set;
        }
        [JsonProperty("rxWeightRestrictionMax")]
        public double RxWeightRestrictionMax
        {
            get;
            set;
        }
        public bool IsDiscontinued { get; set; }
        public string ReplacementId { get; set; }
        public string ReplacementSku { get; set; }

        /// <summary>
        /// Kept out of JSON, so its value lives only on the in-memory object.
        /// </summary>
        [JsonIgnore]
        public int CartProductSequence { get; set; }
        public bool IsRestricted { get; set; }
        public bool HasRepeatDeliveryOptions { get; set; }
        public bool IsSameDayDelivery { get; set; }
        public bool IsSameDayEligible { get; set; }
        public bool RepeatDelivery { get; set; }
        public bool IsRepeatDeliveryEligible { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? CutOffDate { get; set; }
        public int? LimitQuantity { get; set; }
        public string OrderItemUnitPrice { get; set; }
    }
}
