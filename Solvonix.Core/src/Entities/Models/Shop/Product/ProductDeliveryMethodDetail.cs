/*
 * Holds the detail behind a delivery option tile: texts, store name, curbside eligibility,
 * same-day window, and delivery and cutoff dates that may be null.
 */
using System;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class ProductDeliveryMethodDetail
    {
        public string OptionText { get; set; }
        public string RequirementsText { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? CutOffDate { get; set; }
        public string StoreName { get; set; }
        public bool CurbsideEligible { get; set; }
        public string DeliveryWindowText { get; set; }
        public SameDayDeliveryWindow SameDayDeliveryWindow { get; set; }
    }
}
