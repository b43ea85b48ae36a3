/*
 * Shows one qualifying purchase. The constructor copies the product's name, date, price and return
 * flag, and the date and price are exposed as formatted text.
 */
using System;

namespace Solvonix.Core
{
    public class FoodClubQualifyingProductCellViewModel : BaseCellViewModel
    {
        private string _name;
        private DateTime _purchaseDate;
        private decimal _price;
        private bool _isReturn;

        public FoodClubQualifyingProductCellViewModel(Solvonix.DataObjects.FoodClubProduct product)
        {
            Name = product.Name;
            PurchaseDate = product.Date;
            Price = product.Price;
            IsReturn = product.IsReturn;
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        /// <summary>
        /// Private, so views see the date only through PurchaseDateText.
        /// </summary>
        private DateTime PurchaseDate
        {
            get => _purchaseDate;
            set => SetProperty(ref _purchaseDate, value);
        }

        /// <summary>
        /// The "M/d/yyyy" format drops leading zeros from month and day. The "/" becomes the
        /// current culture's date separator.
        /// </summary>
        public string PurchaseDateText => $"{PurchaseDate:M/d/yyyy}";

        public decimal Price
        {
            get => _price;
            set => SetProperty(ref _price, value);
        }

        public bool IsReturn
        {
            get => _isReturn;
            set => SetProperty(ref _isReturn, value);
        }

        /// <summary>
        /// The custom format puts a literal "$" before two fixed decimals, so a price of 4.5 shows
        /// as "$4.50".
        /// </summary>
        public string PriceText => $"{Price:$0.00}";
    }
}
