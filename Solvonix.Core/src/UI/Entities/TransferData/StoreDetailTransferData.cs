using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// StoreDetailTransferData.
    /// </summary>
    public class StoreDetailTransferData
    {
        /// <summary>
        /// Gets or sets the store.
        /// </summary>
        /// <value>
        /// The store.
        /// </value>
        public Store Store { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is change store visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is change store visible; otherwise, <c>false</c>.
        /// </value>
        public bool ChangeStoreVisible { get; set; }

        /// <summary>
        /// Gets or sets my store id.
        /// </summary>
        public int MyStoreId { get; set; }
    }
}
