namespace Solvonix.Core.Entities.Models.PalsRewards
{
    /// <summary>
    /// The cart and Rd flags are independent of each other. Visibility and applied state are kept
    /// per target.
    /// </summary>
    public class PerksCouponDetails
    {
        public string CouponNumber { get; set; }

        public string CouponTitle { get; set; }

        public string CouponEntitlement { get; set; }

        public string CouponInstructions { get; set; }

        public string CouponTerms { get; set; }

        public bool ApplyToCartVisible { get; set; }

        public bool ApplyToRdVisible { get; set; }

        public bool IsAppliedToCart { get; set; }

        public bool IsAppliedToRd { get; set; }
    }
}
