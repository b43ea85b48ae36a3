using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// StoreLocatorTransferData.
    /// </summary>
    public class StoreLocatorTransferData
    {
        /// <summary>
        /// Gets or sets a value indicating whether the user has navigated from Details.
        /// </summary>
        /// <value>
        ///   <c>true</c> if did navigate from details page; otherwise, <c>false</c>.
        /// </value>
        public bool DidNavigateFromDetails { get; set; }

        /// <summary>
        /// Gets or sets the bopus sku.
        /// </summary>
        public string BopusSku { get; set; }

        /// <summary>
        /// Gets or sets the bopus quantity.
        /// </summary>
        public int BopusQuantity { get; set; }

        /// <summary>
        /// The bopus selection.
        /// </summary>
        public Func<Store, Task> BopusSelectionResult { get; set; }
    }
}
