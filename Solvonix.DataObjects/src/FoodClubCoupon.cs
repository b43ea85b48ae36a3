using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// One food club coupon, with its dates kept as strings as received and the products that
    /// qualify for it.
    /// </summary>
    public class FoodClubCoupon
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CouponTitle { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CouponNumber { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CouponEntitlement { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CouponTerms { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string IssueDate { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ExpirationDate { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string RedeemedDate { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public FoodClubProduct RedeemedProduct { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<FoodClubProduct> QualifyingProducts { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool IsExpired { get; set; }
        /// <summary>
        /// HasQualifyingProducts is false for both a null list and an empty list.
        /// </summary>
        [JsonIgnore] public bool HasQualifyingProducts => QualifyingProducts?.Any() ?? false;
        /// <summary>
        /// QualifyingProductsVisible is local view state and is kept out of JSON.
        /// </summary>
        [JsonIgnore] public bool QualifyingProductsVisible { get; set; }
    }
}
