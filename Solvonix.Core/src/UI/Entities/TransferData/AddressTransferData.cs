using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Enums;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// AddressTransferData.
    /// </summary>
    public class AddressTransferData
    {
        /// <summary>
        /// Address selected for Rx or else.
        /// </summary>
        public Address SelectedAddress { get; set; }

        /// <summary>
        /// The type of view the Address will be in.
        /// </summary>
        public PageViewMode PageViewMode { get; set; }

        /// <summary>
        /// Whether user selected an address for Rx Mail.
        /// </summary>
        public bool IsRxAddressSelection { get; set; }

        /// <summary>
        /// Whether user has navigated from Checkout.
        /// </summary>
        public bool DidNavigateFromCheckout { get; set; }
    }
}
