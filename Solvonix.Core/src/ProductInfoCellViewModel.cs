/*
 * Builds the header cell of the product detail screen from one Product. The constructor computes
 * every display string and visibility flag once, and each value is stored through a property
 * setter so bound views are notified. Order matters: HasPrice, HasRepeatDeliveryPrice and
 * IsOutOfStockVisible are set first because the price block reads them. The holiday message fields
 * are filled only when a message is passed in. Two lazily created commands open vet-authorization
 * alerts through the user-dialog service; one also makes a screen-reader announcement through a
 * platform service taken from the IoC container.
 */
using System;
using System.Drawing;
using Acr.UserDialogs;
using MvvmCross.Base;
using MvvmCross;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using static System.String;

namespace Solvonix.Core
{
    /// <summary>
    /// Header cell of the product detail screen: name, SKU, rating, prices, stock, promotions,
    /// holiday shipping note and vet-authorization tooltips.
    /// </summary>
    public class ProductInfoCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// Created on the first read of RxToolTipCommand and reused afterwards, so every binding
        /// gets the same command instance.
        /// </summary>
        IMvxCommand _rxToolTipCommand;
        IMvxCommand _rxPharmaToolTipCommand;

        string _productName;
        string _brandName;
        string _productSKU;
        string _numberOfReviews;
        double _productRating;
        string _actualPrice;
        string _msrpPrice;
        string _savingsText;
        string _promotionalText;
        bool _promotionalTextVisible;
        string _repeatDeliveryPrice;
        string _repeatDeliverySavingsText;
        string _stockStatusText;
        bool _hasPrice;
        bool _hasRepeatDeliveryPrice;
        bool _isStockStatusContainerVisible;
        bool _isRatingContainerVisible;
        /// <summary>
        /// Backs IsOutOfStockVisible even though the names differ.
        /// </summary>
        bool _outOfStockVisible;
        bool _inStoreOnlyVisible;
        bool _showMsrpText;
        bool _showActualPrice;
        bool _showRx;
        bool _isHolidayShippingMessageVisible;
        string _holidayShippingMessage;
        /// <summary>
        /// Stays at the default Color value unless a holiday message is shown.
        /// </summary>
        Color _holidayDeliveryMessageColor;
        string _holidayDeliveryMessageAccessoryImage;

        /// <summary>
        /// Copied from the product in the constructor and not read anywhere else here.
        /// </summary>
        bool _isRxFoodItem;

        bool _isRxOrderItem;
        string _ratingViewAccessibilityText;

        public IMvxCommand RxToolTipCommand
        {
            get
            {
                // The null-coalescing assignment creates the command only on the first get; every
                // later get returns the stored instance.
                return _rxToolTipCommand ?? (_rxToolTipCommand = new MvxCommand(ShowRxToolTipAlert));
            }
        }

        public IMvxCommand RxPharmaToolTipCommand
        {
            get
            {
                // Lazily created in the same way as RxToolTipCommand, but it opens the pharma
                // variant of the alert.
                return _rxPharmaToolTipCommand ?? (_rxPharmaToolTipCommand = new MvxCommand(ShowRxPharmaToolTipAlert));
            }
        }
        public string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                SetProperty(ref _productName, value);
            }
        }

        public string BrandName
        {
            get
            {
                return _brandName;
            }
            set
            {
                SetProperty(ref _brandName, value);
            }
        }

        public string ProductSKU
        {
            get
            {
                return _productSKU;
            }
            set
            {
                SetProperty(ref _productSKU, value);
            }
        }

        public string NumberOfReviews
        {
            get
            {
                return _numberOfReviews;
            }
            set
            {
                SetProperty(ref _numberOfReviews, value);
            }
        }

        public double ProductRating
        {
            get
            {
                return _productRating;
            }
            set
            {
                SetProperty(ref _productRating, value);
            }
        }

        public string ActualPrice
        {
            get
            {
                return _actualPrice;
            }
            set
            {
                SetProperty(ref _actualPrice, value);
            }
        }

        public string MsrpPrice
        {
            get
            {
                return _msrpPrice;
            }
            set
            {
                SetProperty(ref _msrpPrice, value);
            }
        }

        public string SavingsText
        {
            get
            {
                return _savingsText;
            }
            set
            {
                SetProperty(ref _savingsText, value);
            }
        }

        public string PromotionalText
        {
            get
            {
                return _promotionalText;
            }
            set
            {
                SetProperty(ref _promotionalText, value);
            }
        }

        public bool PromotionalTextVisible
        {
            get
            {
                return _promotionalTextVisible;
            }
            set
            {
                SetProperty(ref _promotionalTextVisible, value);
            }
        }

        public string RepeatDeliveryPrice
        {
            get
            {
                return _repeatDeliveryPrice;
            }
            set
            {
                SetProperty(ref _repeatDeliveryPrice, value);
            }
        }

        public string RepeatDeliverySavingsText
        {
            get
            {
                return _repeatDeliverySavingsText;
            }
            set
            {
                SetProperty(ref _repeatDeliverySavingsText, value);
            }
        }

        public string StockStatusText
        {
            get
            {
                return _stockStatusText;
            }
            set
            {
                SetProperty(ref _stockStatusText, value);
            }
        }

        public bool HasPrice
        {
            get
            {
                return _hasPrice;
            }
            set
            {
                SetProperty(ref _hasPrice, value);
            }
        }

        public bool HasRepeatDeliveryPrice
        {
            get
            {
                return _hasRepeatDeliveryPrice;
            }
            set
            {
                SetProperty(ref _hasRepeatDeliveryPrice, value);
            }
        }

        public bool IsStockStatusContainerVisible
        {
            get
            {
                return _isStockStatusContainerVisible;
            }
            set
            {
                SetProperty(ref _isStockStatusContainerVisible, value);
            }
        }

        public bool IsRatingContainerVisible
        {
            get
            {
                return _isRatingContainerVisible;
            }
            set
            {
                SetProperty(ref _isRatingContainerVisible, value);
            }
        }

        public bool IsOutOfStockVisible
        {
            get
            {
                return _outOfStockVisible;
            }
            set
            {
                SetProperty(ref _outOfStockVisible, value);
            }
        }

        public bool InStoreOnlyVisible
        {
            get
            {
                return _inStoreOnlyVisible;
            }
            set
            {
                SetProperty(ref _inStoreOnlyVisible, value);
            }
        }

        public bool ShowMsrpText
        {
            get
            {
                return _showMsrpText;
            }
            set
            {
                SetProperty(ref _showMsrpText, value);
            }
        }

        public bool ShowActualPrice
        {
            get
            {
                return _showActualPrice;
            }
            set
            {
                SetProperty(ref _showActualPrice, value);
            }
        }

        public bool ShowRx
        {
            get
            {
                return _showRx;
            }
            // Raises the change notification on every set, even when the value is unchanged,
            // unlike SetProperty.
            set
            {
                _showRx = value;
                RaisePropertyChanged(() => ShowRx);
            }
        }

        public bool IsHolidayShippingMessageVisible
        {
            get
            {
                return _isHolidayShippingMessageVisible;
            }
            set
            {
                SetProperty(ref _isHolidayShippingMessageVisible, value);
            }
        }

        public string HolidayShippingMessage
        {
            get
            {
                return _holidayShippingMessage;
            }
            set
            {
                SetProperty(ref _holidayShippingMessage, value);
            }
        }

        public Color HolidayDeliveryMessageColor
        {
            get
            {
                return _holidayDeliveryMessageColor;
            }
            set
            {
                SetProperty(ref _holidayDeliveryMessageColor, value);
            }
        }

        public string HolidayDeliveryMessageAccessoryImage
        {
            get
            {
                return _holidayDeliveryMessageAccessoryImage;
            }
            set
            {
                // Like ShowRx, this setter notifies on every assignment, not only when the value
                // changes.
                _holidayDeliveryMessageAccessoryImage = value;
                RaisePropertyChanged(() => HolidayDeliveryMessageAccessoryImage);
            }
        }

        public bool IsRxFoodItem
        {
            get
            {
                return _isRxFoodItem;
            }
            set
            {
                SetProperty(ref _isRxFoodItem, value);
            }
        }

       public bool IsRxOrderItem {
            get {
                return _isRxOrderItem;
            }
            set {
                SetProperty(ref _isRxOrderItem, value);
            }
        }

        public string RatingViewAccessibilityText
        {
            get { return _ratingViewAccessibilityText; }
            set
            {
                SetProperty(ref _ratingViewAccessibilityText, value);
            }
        }

        /// <summary>
        /// Only assigned when a holiday message is shown; otherwise it stays null.
        /// </summary>
        public IMvxCommand ShowHolidayTncCommadRef { get; set; }

        /// <summary>
        /// holidayDeliveryFlag is accepted but not read here.
        /// </summary>
        public ProductInfoCellViewModel(Product product, IMvxCommand showHolidayDeliveryTermsCommand,  string holidayDeliveryMessage = null, bool? holidayDeliveryFlag = null) {            
            // With no rating data this falls back to 0, and RatingViewAccessibilityText still
            // reads "Rated 0 out of 5".
            ProductRating = product.StarRecommendedRating?.StarRating.RoundToNearestHalfPoint() ?? 0;
            BrandName = product.BrandName;
            // A null brand or name interpolates as an empty string. For example, a null brand and
            // the name "Kibble" give " Kibble" with a leading space.
            ProductName = $"{product.BrandName} {product.Name}";
            // Holds the labelled display text, not the raw SKU. For example, SKU 12345 becomes
            // "SKU: 12345".
            ProductSKU = $"SKU: {product.ProductSKU}";
            // A missing rating object counts as 0 reviews. For example, 12 ratings give "(12)".
            var total = product.StarRecommendedRating?.NumberOfRatings ?? 0;
            // Blank rather than "(0)" when there are no ratings.
            NumberOfReviews = total > 0 ? $"({total})" : Empty;
            // In-store-only products hide pricing even when a price summary exists; HasPrice gates
            // every price field below.
            HasPrice = product?.PriceSummary != null && !product.IsInStoreOnly;
            // Computed separately from HasPrice. An in-store-only product can have this true, but
            // RepeatDeliveryPrice then stays null because the price block below is skipped.
            HasRepeatDeliveryPrice = product?.PriceSummary?.PriceRepeatDelivery != null;
            var stockStatus = product.StockStatus;

            // Tracks whether rating data exists, not whether the rating is above zero.
            IsRatingContainerVisible = product.StarRecommendedRating != null;
            // Discontinued products never show the stock container; otherwise it shows only for
            // out-of-stock or in-store-only.
            IsStockStatusContainerVisible = !product.IsDiscontinued && (stockStatus == StockStatusEnum.OUT_OF_STOCK || stockStatus == StockStatusEnum.IN_STORE_ONLY);
            // Unlike the container flag, this ignores IsDiscontinued. It also decides later
            // whether savings text is filled in.
            IsOutOfStockVisible = stockStatus == StockStatusEnum.OUT_OF_STOCK;
            // Comes from the product's IsInStoreOnly flag, not from stockStatus, so it can
            // disagree with the container condition above.
            InStoreOnlyVisible = product.IsInStoreOnly;
            // Any status other than OutOfStock gets the in-store-only text; it is only visible
            // when the container above is.
            StockStatusText = IsOutOfStockVisible ? strings.Out_of_Stock : strings.Available_in_store_only;

            // Both a null and an empty message hide the holiday row.
            IsHolidayShippingMessageVisible = !string.IsNullOrEmpty(holidayDeliveryMessage);
            // The command, colour and sled icon are set only with a message, so they keep their
            // defaults otherwise.
            if (IsHolidayShippingMessageVisible)
            {
                // The caller's message is shown as given, with no formatting.
                HolidayShippingMessage = holidayDeliveryMessage;
                ShowHolidayTncCommadRef = showHolidayDeliveryTermsCommand;
                HolidayDeliveryMessageColor = Colors.HolidayMessageGreen;
                HolidayDeliveryMessageAccessoryImage = ImageStrings.ic_sled;
            }
            
            // When HasPrice is false, ActualPrice, MsrpPrice, SavingsText, RepeatDeliveryPrice and
            // RepeatDeliverySavingsText all keep their null defaults.
            if (HasPrice)
            {
                var priceSummary = product.PriceSummary;
                // GetActualPrice picks the amount and AsUSDollars formats it for display.
                ActualPrice = priceSummary.GetActualPrice().AsUSDollars();

                // As in the list cell, PriceLow decides whether the MSRP is shown, while PriceMSRP
                // supplies the amount.
                if (priceSummary.PriceLow == null)
                {
                    // MsrpPrice is never assigned on this branch, so it stays null.
                    ShowMsrpText = false;
                }
                else
                {
                    ShowMsrpText = true;
                    // The amount shown is PriceMSRP even though the test above checks PriceLow.
                    MsrpPrice = priceSummary.PriceMSRP.AsUSDollars();
                }

                // Savings text is withheld for out-of-stock items and stays null.
                if (!IsOutOfStockVisible)
                {
                    SavingsText = priceSummary.SalePriceText;
                }

                if (HasRepeatDeliveryPrice)
                {
                    // The HasRepeatDeliveryPrice check guarantees the nullable has a value here,
                    // so .Value does not throw.
                    RepeatDeliveryPrice = priceSummary.PriceRepeatDelivery.Value.AsUSDollars();
                    // The savings text is copied as given and may be null even when a
                    // repeat-delivery price exists.
                    RepeatDeliverySavingsText = priceSummary.RepeatDeliveryPriceText;
                }
            }

            // Taken even for in-store-only products, because it sits outside the HasPrice block.
            PromotionalText = product.PromotionText;
            PromotionalTextVisible = !string.IsNullOrEmpty(product.PromotionText);
            // Runs whatever HasPrice is, so ShowActualPrice can be true for a product whose
            // ActualPrice is null.
            InitShowActualPriceProp(product);
            // Goes through the always-notifying setter, so the view is refreshed even when the
            // value is false.
            ShowRx = product.IsRx;
            IsRxOrderItem = product.IsRxOrderItem;
            IsRxFoodItem = product.IsRxFoodItem;
            // ProductRating is already rounded to a half point. For example, 4.5 reads "Rated 4.5
            // out of 5".
            RatingViewAccessibilityText = $"Rated {ProductRating} out of 5";
        }

        /// <summary>
        /// Hides the actual price for products offering a gift card message option; the title match
        /// ignores case under the current culture.
        /// </summary>
        private void InitShowActualPriceProp(Product product)
        {
            // A null options list skips the loop and shows the price.
            if (product.CustomizationOptions != null)
            {
                foreach (var option in product.CustomizationOptions)
                {
                    // Options with a null or empty title are skipped. The first matching title
                    // ends the search, so "gift card messages" in any letter case hides the price.
                    if (!string.IsNullOrEmpty(option.Title) && option.Title.Equals("Gift Card Messages", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Returning at once keeps the fallback assignment below from overwriting
                        // this false.
                        ShowActualPrice = false;
                        return;
                    }
                }
            }
            // Reached when there are no options or none has the matching title.
            ShowActualPrice = true;
        }

        /// <summary>
        /// async void so it can be bound directly as a command; the announcement tells
        /// screen-reader users a popup opened.
        /// </summary>
        async void ShowRxToolTipAlert()
        {
            // The platform service is looked up on each tap. The announcement is made before the
            // alert opens, so the screen reader hears it first.
            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement("Opened RxInfo Tool Tip info popup");
            // The alert text is fixed and not localized, unlike the stock-status strings, which
            // come from the resources.
            await UserDialogs.Instance.AlertAsync("This product requires veterinarian authorization. We'll collect your pet and vet information to authorize this item before shipping", "Vet Diet Item");
        }

        /// <summary>
        /// Same message as the food tooltip with a different title. This version makes no
        /// screen-reader announcement.
        /// </summary>
        async void ShowRxPharmaToolTipAlert()
        {
            await UserDialogs.Instance.AlertAsync("This product requires veterinarian authorization. We'll collect your pet and vet information to authorize this item before shipping", "Vet Pharma Item");
        }
    }
}
