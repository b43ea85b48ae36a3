using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shop.Search;
using CategoryBucket = Solvonix.DataObjects.CategoryBucket;
using CategoryFilter = Solvonix.DataObjects.CategoryFilter;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// ProductListFilterTransferData.
    /// </summary>
    public class ProductFilterDetailTransferData
    {
        /// <summary>
        /// Gets or sets the CategoryFilter.
        /// </summary>
        public CategoryFilter CategoryFilter { get; set; }

        /// <summary>
        /// Gets or sets the Result.
        /// </summary>
        public Func<
            Dictionary<CategoryFilter, List<CategoryBucket>>,
            Task> ResultFunc
        { get; set; }
    }
}
