using Solvonix.Core.Entities.Enums.PalsPerks;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// PalsNavigationTransferData.
    /// </summary>
    public class PalsNavigationTransferData
    {
        /// <summary>
        /// Gets or sets the PerksType.
        /// </summary>
        public PerkType PerkType { get; set; }

        /// <summary>
        /// Gets or sets the PalsId.
        /// </summary>
        public string PalsId { get; set; }

        /// <summary>
        /// Gets or sets IsUpgradedFoodClub.
        /// </summary>
        public bool IsUpgradedFoodClub { get; set; }
    }
}
