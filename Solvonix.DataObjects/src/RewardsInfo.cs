using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Flat rewards payload holding both clubs' fields side by side.
    /// </summary>
    public class RewardsInfo
    {
        /// <summary>
        /// FoodClub and SpaClub build a new object on each read, so changes made to a returned
        /// instance are lost on the next read.
        /// </summary>
        public FoodClubRewards FoodClub => new FoodClubRewards(this);

        /// <summary>
        /// Each read of SpaClub likewise runs the SpaClubRewards constructor again and returns a
        /// fresh instance.
        /// </summary>
        public SpaClubRewards SpaClub => new SpaClubRewards(this);

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string? PalsNumber { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int PalsPointsEarned { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int PalsPointsRemaining { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int PalsPointsMax { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string? PalsRewardsTooltip { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<PalsRewardOfferRedeemable>? PalsRewards { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string SpaClubLabel { get; set; }

        // ReSharper disable once UnusedMember.Global
        public bool SpaClubEnrolled { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int SpaClubPunches { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int? SpaClubPunchesRemaining { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string SpaClubPunchesRemainingText { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once UnusedMember.Global
        public int SpaClubRewardsAvailable { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once UnusedMember.Global
        public string? SpaClubProgressBarImageUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string SpaClubRewardsAvailableText { get; set; }

        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string FoodClubLabel { get; set; }

        // ReSharper disable once UnusedMember.Global
        public bool FoodClubEnrolled { get; set; }

        // ReSharper disable once UnusedMember.Global
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int FoodClubPunches { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int? FoodClubPunchesRemaining { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string? FoodClubPunchesRemainingText { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once UnusedMember.Global
        public int FoodClubRewardsAvailable { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string? FoodClubRewardsAvailableText { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once UnusedMember.Global
        public string? FoodClubProgressBarImageUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string? FoodClubValuePropositionMessage { get; } =
            "Celebrate making their physical health a routine";

        // ReSharper disable once MemberCanBePrivate.Global
        public List<FoodClubCoupon>? FoodClubAvailableCoupons { get; set; }

        // ReSharper disable once MemberCanBePrivate.Global
        public List<FoodClubCoupon>? FoodClubRedeemedCoupons { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool DisplayFoodClubBonus { get; set; }
    }
}
