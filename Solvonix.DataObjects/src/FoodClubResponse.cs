/*
 * Holds an account's punch progress, reward count and available and redeemed coupon lists. The
 * derived properties are marked JsonIgnore, so they are never serialized and are always recomputed
 * from the stored fields.
 */
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class FoodClubResponse
    {
        public string PalsNumber { get; set; }
        public bool IsEnrolled { get; set; }
        public int Punches { get; set; }
        public int PunchesRemaining { get; set; }
        public string PunchesRemainingText { get; set; }
        public string ProgressBarImageUrl { get; set; }
        public int RewardsAvailable { get; set; }
        public string RewardsAvailableText { get; set; }
        public List<FoodClubCoupon> AvailableCoupons { get; set; }
        public List<FoodClubCoupon> RedeemedCoupons { get; set; }
        [JsonIgnore]
        public FoodClubCoupon TopCoupon => AvailableCoupons?.Any() != true ? null : AvailableCoupons[0];
        [JsonIgnore]
        public bool HasCoupons => AvailableCoupons?.Any() == true;
        // This bool is dependent on the RewardsAvailable int value
        [JsonIgnore]
        public bool HasRewards => RewardsAvailable > 0;
        /// <summary>
        /// True only when at least one punch remains; zero or a negative value gives false.
        /// </summary>
        [JsonIgnore]
        public bool HasPrefix => PunchesRemaining > 0;
    }
}
