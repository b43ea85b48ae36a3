/*
 * Builds one product row of an order detail from an in-cart product. ProductId and SkuVal are
 * readonly raw values kept beside the formatted display strings. Status and ItemDetails are not
 * set by the constructor, so they stay null unless assigned later.
 */
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class OrderDetailProductViewModel : BaseCellViewModel
    {
        public readonly string ProductId;
        public readonly string SkuVal;
        private string _imageUrl;
        private string _name;
        private string _status;
        private string _sku;
        private string _itemDetails;
        private string _price;
        private string _quantity;

        #region Public Properties
        public string ImageUrl
        {
            get { return _imageUrl; }
            set { this.SetProperty(ref _imageUrl, value); }
        }

        public string Name
        {
            get { return _name; }
            set { this.SetProperty(ref _name, value); }
        }

        public string Status
        {
            get { return _status; }
            set { this.SetProperty(ref _status, value); }
        }

        public string Sku
        {
            get { return _sku; }
            set { this.SetProperty(ref _sku, value); }
        }

        public string ItemDetails
        {
            get { return _itemDetails; }
            set { this.SetProperty(ref _itemDetails, value); }
        }

        public string Price
        {
            get { return _price; }
            set { this.SetProperty(ref _price, value); }
        }

        public string Quantity
        {
            get { return _quantity; }
            set { this.SetProperty(ref _quantity, value); }
        }

        #endregion

        public OrderDetailProductViewModel(DataObjects.InCartProduct product)
        {
            ProductId = product.Id;
            ImageUrl = product.ImageUrl;
            Name = product.Name;
            SkuVal = product.Sku;
            // The displayed Sku adds a localized label in front: a SKU "123" shows as that label,
            // a colon and "123", while SkuVal keeps the plain "123".
            Sku = $"{strings.SKU}: {product.Sku}";
            // Price is the value GetActualPrice returns when passed false, formatted as US
            // dollars.
            Price = product.UserPrice.GetActualPrice(false).AsUSDollars();
            // Quantity is display text with the localized QTY prefix, not a number.
            Quantity = $"{strings.QTY_} {product.Quantity}";
        }
    }
}
