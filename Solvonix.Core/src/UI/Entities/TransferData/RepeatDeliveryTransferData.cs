using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// RepeatDeliveryTransferData.
    /// </summary>
    public class RepeatDeliveryTransferData
    {
        /// <summary>
        /// Gets or sets the RepeatDeliveryListing.
        /// </summary>
        public RepeatDeliveryListing RepeatDeliveryListing { get; set; }
    }
}
