using System.Collections.Generic;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The recently viewed products slider of the product detail (the behaviour of the shop's one).
    /// </summary>
    public class RecentSliderCellViewModel : ShopRecentSliderCellViewModel
    {
        public RecentSliderCellViewModel(string title, IEnumerable<ProductListing> products, IMvxCommand<string> slideSelectedCommand)
            : base(title, products, slideSelectedCommand)
        {
        }
    }
}
