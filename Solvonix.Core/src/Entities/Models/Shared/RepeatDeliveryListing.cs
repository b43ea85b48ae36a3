/*
 * Summarizes one repeat delivery for a list view. It holds product and brand details, the add-on
 * count and listings, the status, and a nutrition bonus label. The error text and Rx flag are
 * stored alongside. IsActive derives from the status object, using the same rule as
 * RepeatDelivery.
 */
using System;
using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shop.Cart;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class RepeatDeliveryListing
    {
        public string ProductId { get; set; }

        public string RepeatDeliveryOrderId { get; set; }

        public string BrandName { get; set; }

        public string ProductImageUrl { get; set; }

        public string ProductName { get; set; }

        /// <summary>
        /// Stored separately from AddOnInCartProductListings, so the two are not kept in step by
        /// this class.
        /// </summary>
        public int TotalNumberOfAddOnProducts { get; set; }

        public RepeatDeliveryStatus RepeatDeliveryStatus { get; set; }

        public List<AddOnInCartProduct> AddOnInCartProductListings { get; set; }

        public bool IsRx { get; set; }

        /// <summary>
        /// True only for a status ID equal to "active", ignoring case; a null RepeatDeliveryStatus
        /// gives false.
        /// </summary>
        public bool IsActive => RepeatDeliveryStatus?.RepeatDeliveryStatusId.Equals(RepeatDeliveryStatus.ACTIVE_STATUS, StringComparison.OrdinalIgnoreCase) ?? false;

        public bool ShowNutritionBonusLabel { get; set; }

        public string NutritionBonusLabelText { get; set; }

        public string ErrorText { get; set; }
    }
}
