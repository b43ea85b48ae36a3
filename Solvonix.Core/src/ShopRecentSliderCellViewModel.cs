/*
 * A product slider whose products can be replaced after creation. UpdateList builds a new product
 * cell with charcoal text for each listing and hands them to the base SetListItems.
 */
using System.Collections.Generic;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using System.Linq;

namespace Solvonix.Core
{
    public class ShopRecentSliderCellViewModel : ShopProductSliderCellViewModel
    {
        public ShopRecentSliderCellViewModel(string title,
            IEnumerable<ProductListing> products,
            IMvxCommand<string> slideSelectedCommand) 
                : base(title, products, slideSelectedCommand)
        {
        }

        public void UpdateList(IEnumerable<ProductListing> items)
        {
            var cvms = items.Select(p => new ShopProductCollectionViewCellViewModel(p));

            SetListItems(cvms, false);
        }
    }
}
