/*
 * One punch-card coupon with display texts; three computed flags derive punched state, tooltip
 * presence and coupon validity from the stored strings.
 */
using Solvonix.Core.Entities.Extensions;
using System;

namespace Solvonix.Core.Entities.Models.Services
{
    public class SpaClubPunch
    {
        public string CouponCode { get; set; }
        public string CouponStatus { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string Status { get; set; }
        public string ImageUrl { get; set; }
        public string Tooltip { get; set; }
        public string Promo { get; set; }
        public string CouponTerms { get; set; }
        public string AdditionalInfoImageUrl { get; set; }
        public string AdditionalInfoText { get; set; }
        public string BarcodePlaceholderText { get; set; }
        public string PromoPlaceholderText { get; set; }

        /// <summary>
        /// IsPopulated is checked first so ToLower runs only on a populated Status; "Punched" or
        /// "PUNCHED" match.
        /// </summary>
        public bool IsPunched => Status.IsPopulated() && Status.ToLower().Equals("punched", StringComparison.OrdinalIgnoreCase);
        public bool HasToolTip => Tooltip.IsPopulated();
        /// <summary>
        /// Needs a populated code and a status equal to "valid" ignoring case; for example code
        /// "X1" with status "Valid" gives true, but an unpopulated code gives false whatever the
        /// status.
        /// </summary>
        public bool HasValidCoupon => CouponCode.IsPopulated() && CouponStatus.IsPopulated() && CouponStatus.ToLower().Equals("valid", StringComparison.OrdinalIgnoreCase);
    }
}
