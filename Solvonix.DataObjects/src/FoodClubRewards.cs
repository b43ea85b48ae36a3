/*
 * Builds the food club reward summary by copying and reshaping fields from a RewardsInfo into the
 * shared Rewards base properties, then adds the available and redeemed coupon lists. In this class
 * only the RewardsInfo constructor sets the coupon lists and HasCoupons. The parameterless
 * constructor leaves everything unset so Newtonsoft.Json can fill the private and protected
 * setters marked with JsonProperty.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.DataObjects
{
    public class FoodClubRewards : Rewards
    {
        // ReSharper disable once UnusedMember.Global
        [JsonProperty]
        public List<FoodClubCoupon> AvailableCoupons { get; private set; }

        // ReSharper disable once UnusedMember.Global
        [JsonProperty]
        public List<FoodClubCoupon> RedeemedCoupons { get; private set; }

        // ReSharper disable once UnusedMember.Global
        [JsonProperty]
        public bool HasCoupons { get; protected set; }

        // ReSharper disable once UnusedMember.Global
        [JsonIgnore]
        public FoodClubCoupon TopCoupon => AvailableCoupons?.Any() != true ? null : AvailableCoupons[0];

        /// <summary>
        /// Empty on purpose, so a deserializer can create the object and then fill the attributed
        /// setters.
        /// </summary>
        public FoodClubRewards() { }
        /// <summary>
        /// rewardsInfo must not be null, because the first member access on it would throw.
        /// </summary>
        public FoodClubRewards(RewardsInfo rewardsInfo)
        {
            PalsId = rewardsInfo.PalsNumber;
            IsEnrolled = rewardsInfo.FoodClubEnrolled;
            // HasPrefix only records whether a remaining-punch count was supplied, and HasPunches
            // also needs that count above zero: null gives false/false, 0 gives true/false, and 3
            // gives true/true.
            HasPrefix = rewardsInfo.FoodClubPunchesRemaining != null;
            HasPunches = HasPrefix && rewardsInfo.FoodClubPunchesRemaining > 0;
            // PunchesRemainingValue reads .Value only when HasPrefix is true, so a null count
            // yields null text instead of throwing.
            PunchesEarnedValue = rewardsInfo.FoodClubPunches.ToString();
            // ReSharper disable once PossibleInvalidOperationException
            PunchesRemainingValue = !HasPrefix ? null : rewardsInfo.FoodClubPunchesRemaining.Value.ToString();
            PunchesRemainingText = rewardsInfo.FoodClubPunchesRemainingText;
            ProgressBarImageUrl = rewardsInfo.FoodClubProgressBarImageUrl;
            // Missing text becomes an empty string, while the amount is the integer written as
            // text, so 2 becomes "2".
            RewardsAvailableMessage = rewardsInfo.FoodClubRewardsAvailableText ?? string.Empty;
            RewardsAvailableAmount = rewardsInfo.FoodClubRewardsAvailable.ToString();
            AvailableCoupons = rewardsInfo.FoodClubAvailableCoupons;
            RedeemedCoupons = rewardsInfo.FoodClubRedeemedCoupons;
            // For a null list the comparison becomes null, which is not greater than zero, so
            // HasCoupons is false for both a null and an empty list.
            HasCoupons = AvailableCoupons?.Count() > 0;
            HasRewards = rewardsInfo.FoodClubRewardsAvailable > 0;
            Title = rewardsInfo.FoodClubLabel;
        }
    }
}
