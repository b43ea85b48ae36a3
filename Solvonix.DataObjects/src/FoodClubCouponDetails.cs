/*
 * Settable data object describing one coupon: its issue and expiry dates with an expired flag, its
 * title, number and text fields, the qualifying products, and paired visible and applied flags for
 * the cart and for Rd.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class FoodClubCouponDetails
    {
        public string IssueDate { get; set; }
        public string ExpirationDate { get; set; }
        public bool IsExpired { get; set; }
        public string CouponTitle { get; set; }
        public string CouponNumber { get; set; }
        public string CouponEntitlement { get; set; }
        public string CouponTerms { get; set; }
        public string CouponInstructions { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a caller or deserializer sets it.
        /// </summary>
        public List<FoodClubProduct> QualifyingProducts { get; set; }
        public bool ApplyToCartVisible { get; set; }
        public bool IsAppliedToCart { get; set; }
        public bool ApplyToRdVisible { get; set; }
        public bool IsAppliedToRd { get; set; }
    }
}
