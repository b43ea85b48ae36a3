/*
 * Shows one add-on product from the cart as a list cell. The constructor copies brand, name,
 * image, repeat-delivery price and a quantity label into bindable text, then builds one
 * accessibility string from whichever of brand, name and price are non-empty. Picking a quantity
 * and removing the item both go through UpdateItemAsync. It copies the product, sets the new
 * quantity on the copy and passes the copy to the callback the owner supplied.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using MvvmCross.Commands;

using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{

    public class AddOnProductCellViewModel : BaseCellViewModel
    {
        readonly AddOnInCartProduct _product;
        readonly Func<AddOnInCartProduct, Task> _updateProduct;

        public AddOnProductCellViewModel(AddOnInCartProduct product, Func<AddOnInCartProduct, Task> updateProduct)
        {
            _product = product;
            _updateProduct = updateProduct;

            BrandText = _product.BrandName;
            NameText = _product.Name;
            ImagePath = _product.ImageUrl;
            // PriceText stays null when the product has no repeat-delivery price, and the
            // accessibility text then leaves the price out.
            PriceText = _product.UserPrice.PriceRepeatDelivery?.AsUSDollars() ?? null;
            QtyText = string.Format("{0}: {1}", strings.qty, _product.Quantity);

            SetAccessibility();
        }

        /// <summary>
        /// Appends brand, name and price, each followed by a period and with no space between them,
        /// skipping null or empty ones. For example, brand "Acme", no name and price "$4.99" give
        /// "Acme.$4.99.". It runs only from the constructor, so later changes to these properties
        /// do not update the text.
        /// </summary>
        private void SetAccessibility()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(string.Empty);
            if (!string.IsNullOrEmpty(BrandText))
            {
                    stringBuilder.Append(BrandText + ".");
            }
            if (!string.IsNullOrEmpty(NameText))
            {
                    stringBuilder.Append(NameText + ".");
            }
            if (!string.IsNullOrEmpty(PriceText))
            {
                    stringBuilder.Append(PriceText + ".");
            }

            AddonAccessibilityText = stringBuilder.ToString();

        }

        private IMvxCommand _pickQtyCommand;
        public IMvxCommand PickQtyCommand
        {
            get
            {
                return _pickQtyCommand ?? (_pickQtyCommand = new MvxCommand(DoPickQty));
            }
        }

        private IMvxCommand _removeCommand;
        public IMvxCommand RemoveCommand
        {
            get
            {
                return _removeCommand ?? (_removeCommand = new MvxAsyncCommand(DoRemoveProductAsync));
            }
        }

        private string _brandText;
        public string BrandText { get => _brandText; set => SetProperty(ref _brandText, value); }

        private string _nameText;
        public string NameText { get => _nameText; set => SetProperty(ref _nameText, value); }

        private string _imagePath;
        public string ImagePath { get => _imagePath; set => SetProperty(ref _imagePath, value); }

        private string _priceText;
        public string PriceText { get => _priceText; set => SetProperty(ref _priceText, value); }

        private string _qtyText;
        public string QtyText { get => _qtyText; set => SetProperty(ref _qtyText, value); }

        private string _addOnaccessibilityText; public string AddonAccessibilityText { get => _addOnaccessibilityText; set => SetProperty(ref _addOnaccessibilityText, value); }

        private Task DoRemoveProductAsync()
        {
            // Removal is sent to the owner's callback as an update to quantity zero.
            return UpdateItemAsync(0);
        }

        private void DoPickQty()
        {
            // The picker reports the chosen quantity straight to UpdateItemAsync; the 1 and 51
            // bounds are passed through to DialogUtility unchanged.
            DialogUtility.ShowQtyPickerDialog(UpdateItemAsync, 1, 51);
        }

        private Task UpdateItemAsync(int qty)
        {
            // The new quantity is set on a clone rather than on the product this cell holds, and
            // QtyText is not changed here.
            var clone = _product.Clone();
            clone.Quantity = qty;
            return _updateProduct(clone);
        }
    }
}
