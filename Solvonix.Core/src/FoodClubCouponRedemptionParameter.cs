/*
 * Passes a coupon and the name of the originating view; the constructor wraps the coupon number in
 * a new FoodClubCouponDetails with only CouponNumber set.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class FoodClubCouponRedemptionParameter
    {
        public FoodClubCouponDetails CouponDetails { get; set; }
        public string CameFromView { get; set; }

        public FoodClubCouponRedemptionParameter(string couponNumber, string cameFromView)
        {
            CameFromView = cameFromView;
            CouponDetails = new FoodClubCouponDetails()
            {
                CouponNumber = couponNumber
            };
        }
    }
}
