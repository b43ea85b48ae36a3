using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Shop slider of the products bought before ("Buy it again"); a tap relays the product id like
    /// the other product sliders.
    /// </summary>
    public class BuyAgainSliderCellViewModel : ShopProductSliderCellViewModel
    {
        public BuyAgainSliderCellViewModel(IEnumerable<ProductListing> products, IMvxCommand<string> slideSelectedCommand)
            : base(strings.Buy_it_again, null, slideSelectedCommand)
        {
            if (products != null && products.Any())
            {
                ListItems = new MvxObservableCollection<BaseCellViewModel>(products.Select(p => new BuyAgainCollectionViewCellViewModel(p)));
            }
        }

        /// <summary>
        /// One product card of the buy-again slider (its own layout).
        /// </summary>
        public class BuyAgainCollectionViewCellViewModel : ShopProductCollectionViewCellViewModel
        {
            public BuyAgainCollectionViewCellViewModel(ProductListing productListing) : base(productListing)
            {
            }
        }
    }
}
