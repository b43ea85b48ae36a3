using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Enums.PalsPerks;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// LearnMoreTransferData.
    /// </summary>
    public class PerkLearnMoreTransferData
    {
        /// <summary>
        /// SpLearnMorePerkRewards.
        /// </summary>
        public LearnMoreSuppliesPerks SpLearnMorePerkRewards { get; set; }

        /// <summary>
        /// Shows learn more for which perk item
        /// </summary>
        public PerkType RewardsPerkType { get; set; }
    }
}
