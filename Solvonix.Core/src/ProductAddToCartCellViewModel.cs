using MvvmCross.Commands;

namespace Solvonix.Core
{
    /// <summary>
    /// The add-to-cart button row of the product detail.
    /// </summary>
    public class ProductAddToCartCellViewModel : BaseCellViewModel
    {
        public ProductAddToCartCellViewModel(IMvxCommand addToCartCommand)
        {
            AddToCartCommand = addToCartCommand;
        }

        public IMvxCommand AddToCartCommand { get; }
    }
}
