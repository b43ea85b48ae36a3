using Solvonix.Core.Entities.Enums.PalsPerks;

namespace Solvonix.Core.Entities.Models.PalsPerks
{
    /// <summary>
    /// One perk program's summary: its texts and how many rewards are available.
    /// </summary>
    public class PalsPerksSummary
    {
        public string Title { get; set; }

        public string SubTitle { get; set; }

        public string LinkText { get; set; }

        public int RewardsAvailable { get; set; }

        public string RewardsAvailableText { get; set; }

        public bool IsUpgradedFoodClub { get; set; }

        public PalsPerksLinkAction LinkAction { get; set; }

        public string RedeemCouponNumber { get; set; }
    }
}
