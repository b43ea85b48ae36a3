using System.Collections.Generic;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// A product slider of the product detail (its own layouts; the behaviour of the shop's product
    /// slider).
    /// </summary>
    public class ProductSliderCellViewModel : ShopProductSliderCellViewModel
    {
        public ProductSliderCellViewModel(string title, IEnumerable<ProductListing> products, IMvxCommand<string> slideSelectedCommand)
            : base(title, products, slideSelectedCommand)
        {
        }

        /// <summary>
        /// One product card of the product detail's slider.
        /// </summary>
        public class ProductCollectionViewCellViewModel : ShopProductCollectionViewCellViewModel
        {
            public ProductCollectionViewCellViewModel(ProductListing productListing) : base(productListing)
            {
            }
        }
    }
}
