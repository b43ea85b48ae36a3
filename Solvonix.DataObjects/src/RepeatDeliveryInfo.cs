/*
 * Lists repeat deliveries, with flags for whether rewards and coupons can be applied or have been
 * applied.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class RepeatDeliveryInfo
    {
        /// <summary>
        /// Starts as an empty list, so it is not null unless set to null.
        /// </summary>
        public List<RepeatDeliveryListing> RepeatDeliveries { get; set; } = new List<RepeatDeliveryListing>();
        public bool CanApplyPalsRewards { get; set; }
        public bool PalsRewardsApplied { get; set; }
        public bool CanApplyFoodClubCoupons { get; set; }
        public bool FoodClubCouponsApplied { get; set; }
    }
}
