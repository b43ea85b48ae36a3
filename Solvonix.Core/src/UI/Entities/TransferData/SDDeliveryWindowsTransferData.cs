using System;
using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shop.Checkout;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// Data for the screen listing same day delivery windows. The chosen window goes back to the
    /// caller through DeliveryWindowSelected.
    /// </summary>
    public class SDDeliveryWindowsTransferData
    {
        /// <summary>
        /// Gets or sets the delivery windows.
        /// </summary>
        /// <value>
        /// The delivery windows.
        /// </value>
        public List<DeliveryWindow> DeliveryWindows { get; set; }

        /// <summary>
        /// Called when a delivery window has been selected
        /// </summary>
        /// <value>
        /// Action to handle the delivery window selection
        /// </value>
        public Action<DeliveryWindow> DeliveryWindowSelected { get; set; }
    }
}
