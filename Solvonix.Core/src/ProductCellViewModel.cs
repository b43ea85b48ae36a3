/*
 * Turns a ProductListing into display strings and visibility flags for one product cell in a list.
 * It also keeps the ProductDetailSetup as the parameter for navigating to ProductDetailViewModel.
 * All the work happens in the constructor, which fills each bindable property through SetProperty
 * and then calls SetAccessibilityText to read those properties back into one spoken summary.
 * Because that summary is built only once, changing a property later does not update
 * ProductCellAccessibilityText. GetPrice and SetStockStatus both branch on stock status, so an
 * in-store-only item shows stock text in the price slot and no separate stock label.
 */
using System;
using System.Text;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Base;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ProductCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        private ProductDetailSetup _productDetail;
        private string _stockStatus;
        private string _moreOptions;
        private string _imageUrl;
        private BrandAndProductName _brandAndProductName;
        private string _savingsString;
        private string _promotionalText;
        private bool _promotionalTextVisible;
        private string _msrp;
        private string _repeatDeliveryPrice;
        private bool _isRepeatDeliveryVisible;
        private string _price;
        private double _rating;
        private string _ratingCount;
        private bool _isRatingContainerVisible;
        private bool _isRatingCountVisible;
        private bool _isSavingsContainerVisible;
        private bool _isStockStatusVisible;
        private string _ratingDescription;
        private string _regularPriceDescription;
        private string _msrpPriceDescription;
        private string _rdPriceDescription;
        private bool _isDeliveryPickupContainerVisible;
        private bool _isSameDayDeliveryEligable;
        private string _storePickupText;
        private string _accessibilityText;
        private string _productCellAccessibilityText;

        public string StockStatus
        {
            get
            {
                return _stockStatus;
            }
            set
            {
                SetProperty(ref _stockStatus, value);
            }
        }

        public string MoreOptions
        {
            get
            {
                return _moreOptions;
            }
            set
            {
                SetProperty(ref _moreOptions, value);
            }
        }
        public string ImageUrl
        {
            get
            {
                return _imageUrl;
            }
            set
            {
                SetProperty(ref _imageUrl, value);
            }
        }
        public BrandAndProductName BrandAndProductName
        {
            get
            {
                return _brandAndProductName;
            }
            set
            {
                SetProperty(ref _brandAndProductName, value);
            }
        }
        public string SavingsString
        {
            get
            {
                return _savingsString;
            }
            set
            {
                SetProperty(ref _savingsString, value);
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
        public string Msrp
        {
            get
            {
                return _msrp;
            }
            set
            {
                SetProperty(ref _msrp, value);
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
        public bool IsRepeatDeliveryVisible
        {
            get
            {
                return _isRepeatDeliveryVisible;
            }
            set
            {
                SetProperty(ref _isRepeatDeliveryVisible, value);
            }
        }
        public string Price
        {
            get
            {
                return _price;
            }
            set
            {
                SetProperty(ref _price, value);
            }
        }

        public double Rating
        {
            get
            {
                return _rating;
            }
            set
            {
                SetProperty(ref _rating, value);
            }
        }
        public string RatingCount
        {
            get
            {
                return _ratingCount;
            }
            set
            {
                SetProperty(ref _ratingCount, value);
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

        public bool IsRatingCountVisible
        {
            get
            {
                return _isRatingCountVisible;
            }
            set
            {
                SetProperty(ref _isRatingCountVisible, value);
            }
        }

        public bool IsSavingsContainerVisible
        {
            get
            {
                return _isSavingsContainerVisible;
            }
            set
            {
                SetProperty(ref _isSavingsContainerVisible, value);
            }
        }

        public bool IsStockStatusVisible
        {
            get
            {
                return _isStockStatusVisible;
            }
            set
            {
                SetProperty(ref _isStockStatusVisible, value);
            }
        }

        public string RatingDescription
        {
            get
            {
                return _ratingDescription;
            }
            set
            {
                SetProperty(ref _ratingDescription, value);
            }
        }

        public string RegularPriceDescription
        {
            get
            {
                return _regularPriceDescription;
            }
            set
            {
                SetProperty(ref _regularPriceDescription, value);
            }
        }

        public string MsrpPriceDescription
        {
            get
            {
                return _msrpPriceDescription;
            }
            set
            {
                SetProperty(ref _msrpPriceDescription, value);
            }
        }

        public string RdPriceDescription
        {
            get
            {
                return _rdPriceDescription;
            }
            set
            {
                SetProperty(ref _rdPriceDescription, value);
            }
        }

        public bool IsDeliveryPickupContainerVisible
        {
            get
            {
                return _isDeliveryPickupContainerVisible;
            }
            set
            {
                SetProperty(ref _isDeliveryPickupContainerVisible, value);
            }
        }

        public bool IsSameDayDeliveryEligable
        {
            get
            {
                return _isSameDayDeliveryEligable;
            }
            set
            {
                SetProperty(ref _isSameDayDeliveryEligable, value);
            }
        }

        public string StorePickupText
        {
            get
            {
                return _storePickupText;
            }
            set
            {
                SetProperty(ref _storePickupText, value);
            }
        }

        public string AccessibilityText
        {
            get
            {
                return _accessibilityText;
            }
            set
            {
                SetProperty(ref _accessibilityText, value);
            }
        }

        public string ProductCellAccessibilityText
        {
            get
            {
                return _productCellAccessibilityText;
            }
            set
            {
                SetProperty(ref _productCellAccessibilityText, value);
            }
        }

        /// <summary>
        /// Always true, so every product cell reports itself through IViewModelDestination as a
        /// navigation target.
        /// </summary>
        public bool ShouldNavigate => true;

        public Type ViewModelDestination => typeof(ProductDetailViewModel);

        /// <summary>
        /// Set only in the constructor, to the ProductDetailSetup passed in; it is exposed as the
        /// navigation parameter alongside ViewModelDestination.
        /// </summary>
        public object ParameterValue { get; private set; }

        /// <summary>
        /// Several properties are derived from others set earlier, so the order matters.
        /// StockStatus must come before IsStockStatusVisible, Rating before RatingDescription,
        /// Price and Msrp before the price descriptions, and everything before SetAccessibilityText
        /// at the end. The product argument is dereferenced directly and must not be null.
        /// </summary>
        public ProductCellViewModel(ProductDetailSetup setup, ProductListing product)
        {
            ParameterValue = setup;
            // Only the presence of MoreOptions matters here. Its content is replaced by the
            // localized label, or by an empty string when it is absent.
            MoreOptions = product.MoreOptions != null ? strings.More_Options : string.Empty;
            // Empty when there is no PriceSummary or no repeat-delivery price.
            // IsRepeatDeliveryVisible below uses the same null test, so the price text and its
            // visibility agree.
            var repeatDeliveryPrice = product.PriceSummary?.PriceRepeatDelivery != null ? product.PriceSummary.PriceRepeatDelivery.Value.AsUSDollars() : string.Empty;
            var brandAndProductName = new BrandAndProductName();
            brandAndProductName.Brand = product.BrandName ?? string.Empty;
            ImageUrl = product.ImageUrl ?? string.Empty;
            Price = GetPrice(product);
            // Msrp is empty when PriceLow is null; otherwise it holds PriceMSRP formatted as
            // dollars. A non-empty Msrp switches the price descriptions further down.
            Msrp = product.PriceSummary?.PriceLow == null ? string.Empty : product.PriceSummary?.PriceMSRP.AsUSDollars();
            brandAndProductName.ProductName = product.Name ?? string.Empty;
            BrandAndProductName = brandAndProductName;
            // With no rating object Rating becomes 0, which SetAccessibilityText treats as no
            // rating to announce.
            Rating = product.StarRecommendedRating?.StarRating.RoundToNearestHalfPoint() ?? 0;
            RepeatDeliveryPrice = repeatDeliveryPrice;
            IsRepeatDeliveryVisible = product.PriceSummary?.PriceRepeatDelivery != null;
            SavingsString = product.PriceSummary?.SalePriceText ?? string.Empty;
            // SetStockStatus returns an empty string for null, in-store-only and unmapped states.
            // The visibility flag on the next line therefore hides the label in those cases.
            StockStatus = SetStockStatus(product.StockStatus);
            IsStockStatusVisible = !string.IsNullOrEmpty(StockStatus);
            // Always wrapped in parentheses: 12 ratings give "(12)", and a missing rating object
            // gives "(0)". Whether the count is shown is decided separately below.
            RatingCount = $"({product.StarRecommendedRating?.NumberOfRatings ?? 0})";       
            // The container shows whenever a rating object exists, even with zero ratings. The
            // count itself shows only when there is at least one rating.
            IsRatingContainerVisible = product.StarRecommendedRating != null;
            IsRatingCountVisible = (product.StarRecommendedRating?.NumberOfRatings ?? 0) > 0;
            IsSavingsContainerVisible = !string.IsNullOrEmpty(SavingsString);
            PromotionalText = product.PromotionText;
            PromotionalTextVisible = !string.IsNullOrEmpty(product.PromotionText);
            // Rounded to one decimal, so a Rating of 4.5 reads "Average customer rating: 4.5 out
            // of 5 stars".
            RatingDescription = "Average customer rating: "+Math.Round(Rating, 1)+" out of 5 stars";
            RegularPriceDescription= "Price: "+Price;
            // When an MSRP exists, the plain "Price:" label is replaced by an after-discount label
            // and an MSRP label is added. Otherwise MsrpPriceDescription keeps its field default.
            if (!string.IsNullOrEmpty(Msrp))
            {
                RegularPriceDescription = "After discount Price: " + Price;
                MsrpPriceDescription = "MSRP: " + Msrp;
            }
            // Built even when there is no repeat-delivery price; SetAccessibilityText includes it
            // only when IsRepeatDeliveryVisible is set.
            RdPriceDescription = "Repeat delivery price: " + RepeatDeliveryPrice;
            // Always visible for product cells, whatever the same-day eligibility or pickup text.
            IsDeliveryPickupContainerVisible = true;
            IsSameDayDeliveryEligable = product.SameDayDeliveryEligible;
            StorePickupText = product.PickUpText;
            // Must stay last, because it reads the properties assigned above.
            SetAccessibilityText();
        }

        /// <summary>
        /// For IN_STORE_ONLY and STORE_PICKUP_AVAILABLE, the price slot carries the listing's
        /// StockText, or a fixed fallback when that is empty. Every other status, including none,
        /// shows the actual price in dollars. When PriceSummary is null the null-conditional chain
        /// short-circuits and the result is null.
        /// </summary>
        private string GetPrice(ProductListing product)
        {
            switch (product.StockStatus)
            {
                case StockStatusEnum.IN_STORE_ONLY:
                    if (!string.IsNullOrEmpty(product.StockText))
                    {
                        return product.StockText;
                    }
                    else
                    {
                        return strings.In_Stores_Only;
                    }
                case StockStatusEnum.STORE_PICKUP_AVAILABLE:
                    if (!string.IsNullOrEmpty(product.StockText))
                    {
                        return product.StockText;
                    }
                    else
                    {
                        return "Store Pickup Available";
                    }
                default:
                    return product.PriceSummary?.GetActualPrice().AsUSDollars();
            }

        }
        /// <summary>
        /// Maps only IN_STOCK and OUT_OF_STOCK to localized labels. Null, IN_STORE_ONLY and any
        /// other value give an empty string, which hides the label. In-store-only items show their
        /// status through GetPrice instead.
        /// </summary>
        private string SetStockStatus(StockStatusEnum? stockStatus)
        {
            if (stockStatus != null)
            {
                switch (stockStatus)
                {
                    case StockStatusEnum.IN_STOCK:
                        return strings.In_Stock;
                    case StockStatusEnum.IN_STORE_ONLY:
                        return string.Empty;
                    case StockStatusEnum.OUT_OF_STOCK:
                        return strings.Out_of_Stock;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Joins the cell's parts in display order with comma separators into one string for screen
        /// readers. Parts guarded by a visibility flag are skipped when hidden. The regular and
        /// MSRP price descriptions, the pickup text and the more-options text are appended
        /// unconditionally.
        /// </summary>
        private void SetAccessibilityText()
        {
            var builder = new StringBuilder();
            builder.Append($"");
            builder.Append($"{BrandAndProductName.ToString() ?? ""}");
            // A Rating of 0 is left out even when a rating object exists and the container is
            // visible.
            if (Rating != 0 && IsRatingContainerVisible)
            {
                builder.Append($", {RatingDescription}");
            }
            if (IsRatingCountVisible)
            {
                builder.Append($", Rating count is {RatingCount}");
            }
            if (IsSavingsContainerVisible)
            {
                builder.Append($", {SavingsString}");
            }
            builder.Append($", {RegularPriceDescription}");
            builder.Append($", {MsrpPriceDescription}");
            if (IsRepeatDeliveryVisible)
            {
                builder.Append($", {RdPriceDescription}");
            }
            if (PromotionalTextVisible)
            {
                builder.Append($", {PromotionalText}");
            }
            if (IsSameDayDeliveryEligable)
            {
                builder.Append($", Same day delivery eligible");
            }        
            builder.Append($", {StorePickupText}");
            builder.Append($", {MoreOptions}");
            // The stock label and the closing link hint come last. The closing phrase tells
            // screen-reader users that the cell is a link to activate.
            if (IsStockStatusVisible) {
                builder.Append($",Stock Status : {StockStatus}");
            }
            builder.Append($",Link, Double tap to Activate");
            ProductCellAccessibilityText = builder.ToString();
        }

    }
}
