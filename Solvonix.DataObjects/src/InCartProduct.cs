/*
 * Represents one product line in a cart, with pricing, quantity, delivery and replacement details
 * and derived flags for holiday messages and repeat delivery. Equality and hashing use Id alone,
 * so generic collections that use the default comparer treat two lines with the same Id as the
 * same item.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class InCartProduct : IEquatable<InCartProduct>
    {
        public string Id { get; set; }
        public string OrderItemId { get; set; }
        public string BrandName { get; set; }
        public string Sku { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public Price UserPrice { get; set; }
        public int StoreId { get; set; }
        public int Quantity { get; set; }
        public string OrderStatus { get; set; }
        public RxInfo RxInfo { get; set; }

        public ProductOptionFilled PurchasingOptionsFilled { get; set; }
        public List<ProductOptionFilled> CustomizationOptions { get; set; }
        /// <summary>
        /// Requires both the holiday text and the holiday flag to be non-empty; either one alone
        /// gives false.
        /// </summary>
        public bool HasHolidayDeliveryMessage => !String.IsNullOrEmpty(this.HolidayDeliveryText) && !String.IsNullOrEmpty(this.HolidayDeliveryFlag);
        public string HolidayDeliveryFlag { get; set; }
        public string HolidayDeliveryText { get; set; }
        public List<ProductOptionFilled> ProductOptions { get; set; }
        public bool HasRxOptions { get; set; }
        public string AppInternalPetId { get; set; }
        public string PgrPetId { get; set; }
        public bool IsDiscontinued { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, unlike ReplacementSku.
        /// </summary>
        public string ReplacementId { get; set; } = "";
        public string ReplacementSku { get; set; }
        [JsonIgnore]
        public bool HasRepeatDeliverySelected => PurchasingOptionsFilled?.FieldId == "repeat-delivery";
        [JsonIgnore]
        public int CartProductSequence { get; set; }
        public bool IsRestricted { get; set; }
        public bool HasRepeatDeliveryOptions { get; set; }
        public bool IsSameDayDelivery { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? CutOffDate { get; set; }
        public int? LimitQuantity { get; set; }

        /// <summary>
        /// Returns true when the flag equals "POST_CUTOFF" or "PDP_POST_CUTOFF", ignoring case
        /// under the current culture. A null flag or any other value gives false. Unlike
        /// HasHolidayDeliveryMessage, this check does not look at the text.
        /// </summary>
        public bool IsAlertHolidayDeliveryMessage()
        {
            bool bRet = false;
            if (this.HolidayDeliveryFlag != null)
            {
                if (this.HolidayDeliveryFlag.Equals("POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase)
                    || this.HolidayDeliveryFlag.Equals("PDP_POST_CUTOFF", StringComparison.CurrentCultureIgnoreCase))
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        public bool Equals(InCartProduct other)
        {
            // Compares ordinally and case-sensitively. A null Id on either side never matches: a
            // null this.Id makes the left side null, and a null other or other.Id makes
            // string.Equals false, so both fail the == true test.
            return this.Id?.Equals(other?.Id) == true;
        }

        public override int GetHashCode()
        {
            // Hashes only Id to stay consistent with Equals; a null Id hashes to 0.
            return this.Id?.GetHashCode() ?? 0;
        }
    }
}
