/*
 * Builds the bindable state of one cart line from an InCartProduct. The constructor copies brand,
 * prices, name, image and SKU into properties the view binds to, and the other flags and texts
 * keep their defaults until assigned later. Setting MSRPrice, PriceText or SubtotalText rebuilds
 * the spoken price labels, so the labels follow the latest texts. SaveAddCommand hands the product
 * to a callback given at construction, and RemoveCommand wraps the Remove method.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Commands;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public partial class BaseItemViewCell : BaseCellViewModel
    {
        /// <summary>
        /// The product this cell was built from; only the constructor assigns it, and SaveAddItem
        /// passes it to the callback.
        /// </summary>
        public InCartProduct Model { get; private set; }

        bool _isBopusItem;
        public bool IsBopusItem
        {
            get { return _isBopusItem; }
            set
            {
                SetProperty(ref _isBopusItem, value);
            }
        }

        bool _isRx;
        public bool IsRx
        {
            get { return _isRx; }
            // Unlike the SetProperty setters, this raises a change notification on every
            // assignment, even when the value is unchanged.
            set { _isRx = value;
                RaisePropertyChanged(() => IsRx);
            }
        }

        private string _brandText;
        public string BrandText
        {
            get { return _brandText; }
            set
            {
                SetProperty(ref _brandText, value);
            }
        }

        private bool _discountVisible;
        public bool DiscountVisible
        {
            get { return _discountVisible; }
            set
            {
                SetProperty(ref _discountVisible, value);
            }
        }

        private string _discountText;
        public string DiscountText
        {
            get { return _discountText; }
            set
            {
                SetProperty(ref _discountText, value);
            }
        }

        private string _msrPrice;
        public string MSRPrice
        {
            get { return _msrPrice; }
            set
            {
                SetProperty(ref _msrPrice, value);
                // Recomputes all the price labels after each change, because each label is built
                // from the current price texts.
                UpdatePriceAccessibilityLabels();
            }
        }

        private bool _msrpPriceVisible;
        public bool MSRPPriceVisible
        {
            get { return _msrpPriceVisible; }
            set
            {
                SetProperty(ref _msrpPriceVisible, value);
            }
        }

        private string _priceText;
        public string PriceText {
            get { return _priceText; }
            set
            {
                SetProperty(ref _priceText, value);
                UpdatePriceAccessibilityLabels();
            }
        }

        private string _nameText;
        public string NameText {
            get { return _nameText; }
            set
            {
                SetProperty(ref _nameText, value);
            }
        }

        private string _nameAccessibilityLabel;
        public string NameAccessibilityLabel
        {
            get { return _nameAccessibilityLabel; }
            set
            {
                SetProperty(ref _nameAccessibilityLabel, value);
            }
        }

        private string _productImageUrl;
        public string ProductImageUrl {
            get { return _productImageUrl; }
            set
            {
                SetProperty(ref _productImageUrl, value);
            }
        }

        string _qtyText;
        public string QtyText {
            get { return _qtyText; }
            set
            {
                SetProperty(ref _qtyText, value);
            }
        }

        private bool _qtyPickerVisible;
        public bool QtyPickerVisible
        {
            get { return _qtyPickerVisible; }
            set
            {
                SetProperty(ref _qtyPickerVisible, value);
            }
        }


        private bool _removeButtonVisible;
        public bool RemoveButtonVisible
        {
            get { return _removeButtonVisible; }
            set
            {
                SetProperty(ref _removeButtonVisible, value);
            }
        }

        string _saveAddButtonText;
        public string SaveAddButtonText {
            get { return _saveAddButtonText; }
            set
            {
                SetProperty(ref _saveAddButtonText, value);
            }
        }

        string _removeFromCartButtonText;
        public string RemoveFromCartButtonText
        {
            get { return _removeFromCartButtonText; }
            set
            {
                SetProperty(ref _removeFromCartButtonText, value);
            }
        }

        string _deleteButtonAccessibilityLabel;
        public string DeleteButtonAccessibilityLabel
        {
            get { return _deleteButtonAccessibilityLabel; }
            set
            {
                SetProperty(ref _deleteButtonAccessibilityLabel, value);
            }
        }

        private bool _scheduleVisible;
        public bool ScheduleVisible
        {
            get { return _scheduleVisible; }
            set
            {
                SetProperty(ref _scheduleVisible, value);
            }
        }


        private bool _selectedShippingVisible;
        public bool SelectedShippingVisible
        {
            get { return _selectedShippingVisible; }
            set
            {
                SetProperty(ref _selectedShippingVisible, value);
            }
        }

        string _selectedShippingText;
        public string SelectedShippingText
        {
            get { return _selectedShippingText; }
            set
            {
                SetProperty(ref _selectedShippingText, value);
            }
        }

        private bool _shippingSelectorVisible;
        public bool ShippingSelectorVisible
        {
            get { return _shippingSelectorVisible; }
            set
            {
                SetProperty(ref _shippingSelectorVisible, value);
            }
        }

        string _skuText;
        public string SkuText {
            get { return _skuText; }
            set
            {
                SetProperty(ref _skuText, value);
            }
        }

        private bool _skuVisible;
        public bool SkuVisible
        {
            get { return _skuVisible; }
            set
            {
                SetProperty(ref _skuVisible, value);
            }
        }

        private bool _subtotalVisible;
        public bool SubtotalVisible
        {
            get { return _subtotalVisible; }
            set
            {
                SetProperty(ref _subtotalVisible, value);
            }
        }

        private string _subtotalText;
        public string SubtotalText
        {
            get { return _subtotalText; }
            set
            {
                SetProperty(ref _subtotalText, value);
                UpdatePriceAccessibilityLabels();
            }
        }

        string _subtotalAccessibilityLabel;
        public string SubtotalAccessibilityLabel
        {
            get { return _subtotalAccessibilityLabel; }
            set
            {
                SetProperty(ref _subtotalAccessibilityLabel, value);
            }
        }

        System.Drawing.Color _PriceColor;
        public System.Drawing.Color PriceColor {
            get { return _PriceColor; }
            set
            {
                SetProperty(ref _PriceColor, value);
            }
        }

        string _priceAccessibilityLabel;
        public string PriceAccessibilityLabel
        {
            get { return _priceAccessibilityLabel; }
            set
            {
                SetProperty(ref _priceAccessibilityLabel, value);
            }
        }

        string _msrpPriceAccessibilityLabel;
        public string MSRPPriceAccessibilityLabel
        {
            get { return _msrpPriceAccessibilityLabel; }
            set
            {
                SetProperty(ref _msrpPriceAccessibilityLabel, value);
            }
        }

        private IMvxCommand _removeCommand;
        /// <summary>
        /// Created on first read and then reused, so every binding gets the same command instance;
        /// executing it runs the Remove method asynchronously.
        /// </summary>
        public IMvxCommand RemoveCommand => _removeCommand ??
                                            (_removeCommand =
                                                new MvxAsyncCommand(Remove));

        /// <summary>
        /// Lazily created once, like RemoveCommand; executing it runs SaveAddItem.
        /// </summary>
        private IMvxCommand _saveAddCommand;
        public IMvxCommand SaveAddCommand => _saveAddCommand ??
                (_saveAddCommand =
                    new MvxAsyncCommand(SaveAddItem));

        /// <summary>
        /// Supplied by whoever builds the cell; SaveAddItem awaits it with Model, so the caller
        /// decides what saving or adding does.
        /// </summary>
        private readonly Func<InCartProduct, Task> _addSaveCommand;

        private bool _personalizationVisible;
        public bool PersonalizationVisible
        {
            get { return _personalizationVisible; }
            set
            {
                SetProperty(ref _personalizationVisible, value);
            }
        }

        private bool _productOptionsVisible;
        public bool ProductOptionsVisible
        {
            get { return _productOptionsVisible; }
            set
            {
                SetProperty(ref _productOptionsVisible, value);
            }
        }

        public BaseItemViewCell(InCartProduct item, Func<InCartProduct, Task> addSaveCommand)
        {
            Model = item;
            // Null-conditional, so a product with no brand name leaves BrandText null rather than
            // throwing.
            BrandText = item.BrandName?.ToUpper();
            // Shows an MSRP only when it is present and above zero: a null or 0 PriceMSRP gives an
            // empty string, while 19.99 gives its dollar text. This runs before PriceText is
            // assigned, so the first label rebuild sees a null price; the next line's setter
            // rebuilds the labels again.
            MSRPrice = (item.UserPrice?.PriceMSRP ?? 0) > 0 ? item.UserPrice?.PriceMSRP.AsUSDollars() : string.Empty;
            // PriceLow has no zero check, unlike the MSRP, so a null UserPrice or PriceLow leaves
            // PriceText null.
            PriceText = item.UserPrice?.PriceLow?.AsUSDollars();
            NameText = item.Name;

            // Spells out unit abbreviations for screen readers, so "Dry Food 5 lbs." becomes "Dry
            // Food 5 pounds". The match needs the leading space, and a null name keeps the label
            // null because ?. skips both Replace calls.
            NameAccessibilityLabel = NameText?.Replace(" lbs.", " pounds")
                                             .Replace(" oz.", " ounces");

            ProductImageUrl = item.ImageUrl;
            // Only SKU visibility and the price color are set here; the other visibility flags
            // stay false unless assigned later.
            SkuVisible = true;
            // Joins the localized SKU caption and the raw Sku with a colon, so a caption "SKU" and
            // Sku 12345 give "SKU: 12345"; a null Sku leaves just the caption and colon.
            SkuText = $"{Localization.strings.SKU}: {item.Sku}";
            PriceColor = Colors.Red;

            _addSaveCommand = addSaveCommand;
        }

        /// <summary>
        /// Public so it can be rerun, though the price setters already call it. Concatenation turns
        /// a null price into nothing, so a missing PriceText yields "Product price " with a
        /// trailing space. The subtotal label is instead cleared when SubtotalText is null or
        /// empty.
        /// </summary>
        public void UpdatePriceAccessibilityLabels()
        {
            PriceAccessibilityLabel = "Product price " + PriceText;
            MSRPPriceAccessibilityLabel = "Product M.S.R.P. price " + MSRPrice;

            if (string.IsNullOrEmpty(SubtotalText))
            {
                SubtotalAccessibilityLabel = "";
            } else
            {
                SubtotalAccessibilityLabel = "Product subtotal price " + SubtotalText;
            }
        }

        private async Task SaveAddItem()
        {
            // Forwards this cell's product to the callback and awaits it, so SaveAddCommand
            // finishes only when the callback's task does.
            await _addSaveCommand(Model);
        }

        /// <summary>
        /// Returns the string with only its first character upper-cased, so "gift card" gives "Gift
        /// card"; null or empty input returns an empty string, not null.
        /// </summary>
        protected static string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            char[] a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }
    }
}
