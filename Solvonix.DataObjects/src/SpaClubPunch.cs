using System;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// One spa club punch or coupon, with its status strings.
    /// </summary>
    public class SpaClubPunch
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CouponCode { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DateTime ExpirationDate { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CouponStatus { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DateTime IssueDate { get; set; }

        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Promo { get; set; }

        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Status { get; set; }

        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ImageUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DateTime AppointmentDate { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Tooltip { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CouponTerms { get; set; }
        /// <summary>
        /// The status checks ignore case and are false when the status is null or empty.
        /// </summary>
        public bool IsPunched => !string.IsNullOrEmpty(Status) &&
                                 Status.ToLower().Equals("punched", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// A coupon is valid only when it has a non-empty code and its status is "valid", ignoring
        /// case.
        /// </summary>
        public bool HasValidCoupon =>
            !string.IsNullOrEmpty(CouponCode) && CouponStatus != null &&
            CouponStatus.ToLower().Equals("valid", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// HasToolTip is true only when Tooltip is non-empty.
        /// </summary>
        public bool HasToolTip => !string.IsNullOrEmpty(Tooltip);

        // ReSharper disable once UnusedMember.Global
        public string? AdditionalInfoImageUrl { get; set; }

        // ReSharper disable once UnusedMember.Global
        public string? AdditionalInfoText { get; set; }
        
        // ReSharper disable once UnusedMember.Global
        public string BarcodePlaceholderText { get; set; }
        
        // ReSharper disable once UnusedMember.Global
        public string PromoPlaceholderText { get; set; }
    }
}
