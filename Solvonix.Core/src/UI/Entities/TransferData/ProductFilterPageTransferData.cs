using System;
using Solvonix.Core.Entities.Models.Shop.Search;

namespace Solvonix.Core.UI.Entities.TransferData
{
    using FilterParameter = Solvonix.Core.Entities.Models.Shop.Search.FilterParameter;
    /// <summary>
    /// ProductFilterTransferData.
    /// </summary>
    public class ProductFilterPageTransferData
    {
        /// <summary>
        /// Gets or sets the FilterParameter.
        /// </summary>
        public FilterParameter FilterParameter { get; set; }

        /// <summary>
        /// Gets or sets the FilterResult.
        /// </summary>
        public Action<FilterParameter> FilterResult { get; set; }
    }
}
