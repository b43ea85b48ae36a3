using Solvonix.Core.UI.Entities.Models.Cart;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// RewardsTransferData.
    /// </summary>
    public class RewardsTransferData
    {
        /// <summary>
        /// Gets or sets all rewards.
        /// </summary>
        public ObservableRangeCollection<RewardsDisplayModel> AllRewards { get; set; }
    }
}
