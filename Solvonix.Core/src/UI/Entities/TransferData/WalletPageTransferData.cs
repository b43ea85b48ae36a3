using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Enums;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// WalletPageTransferData.
    /// </summary>
    public class WalletPageTransferData
    {
        /// <summary>
        /// The type of view the Wallet will be in.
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

        /// <summary>
        /// Gets or sets the shipping address.
        /// </summary>
        public ShippingAddress ShippingAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the is bopus only cart.
        /// </summary>
        public bool IsBopusOnlyCart { get; set; }
    }
}
