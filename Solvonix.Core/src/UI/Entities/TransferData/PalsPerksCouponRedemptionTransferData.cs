using Solvonix.Core.Entities.Models.PalsRewards;
using Solvonix.Core.Entities.Enums.PalsPerks;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// PalsPerksCouponRedemptionTransferData.
    /// </summary>
    public class PalsPerksCouponRedemptionTransferData
    {
        /// <summary>
        /// Coupon Details.
        /// </summary>
        public PerksCouponDetails CouponDetails { get; set; }

        /// <summary>
        /// To identify which page it came from.
        /// </summary>
        public string CameFromView { get; set; }

        /// <summary>
        /// PerkType.
        /// </summary>
        public PerkType PerkType { get; set; }

        /// <summary>
        /// PalsId.
        /// </summary>
        public string PalsId { get; set; }
    }
}
