using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// AssetViewerTransferData.
    /// </summary>
    public class AssetViewerTransferData
    {
        /// <summary>
        /// Gets or sets the SelectedAsset.
        /// </summary>
        public Asset SelectedAsset { get; set; }

        /// <summary>
        /// Gets or sets the Assets.
        /// </summary>
        public IEnumerable<Asset> Assets { get; set; }
    }
}
