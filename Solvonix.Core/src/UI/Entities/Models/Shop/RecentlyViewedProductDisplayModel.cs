/*
 * Turns one ProductListing into a bindable card for a carousel of recently viewed products. The
 * constructor does all the work: it copies the name and image, formats the repeat-delivery price
 * and the actual and MSRP prices as dollars, derives the rating display, and composes
 * screen-reader text from the item's position. Each property stores its value in a backing field
 * and raises change notifications through SetProperty, so later assignments update bound views.
 * The listing and the tap command are fixed after construction.
 */
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    public class RecentlyViewedProductDisplayModel : ObservableObject
    {
        private string _productName;
        private string _priceLow;
        private string _priceHigh;
        private string _repeatDeliveryPrice;
        private string _repeatDeliverySavingsText;
        private string _imageUrl;
        private string _savings;
        private double _rating;
        private bool _isRepeatDelivery;
        private string _ratingCount;
        private string _promotionalText;
        private bool _isRatingContainerVisible;
        private bool _msrpVisible;
        private string _productAltText;

        /// <summary>
        /// index is the item's position counted from 1 among totalItemCount items; it picks the
        /// swipe hint and appears in the alt text.
        /// </summary>
        public RecentlyViewedProductDisplayModel(ProductListing productListing, int index, int totalItemCount, ICommand itemSelectedCommand)
        {
            Product = productListing;
            ImageUrl = productListing.ImageUrl ?? string.Empty;
            ProductName = productListing.Name ?? string.Empty;
            // A listing whose price summary is missing, or has no repeat-delivery price, yields
            // false here.
            IsRepeatDelivery = Product?.PriceSummary?.PriceRepeatDelivery.HasValue ?? false;

            // Because IsRepeatDelivery is true only when PriceRepeatDelivery.HasValue, the .Value
            // read below runs only when a value exists.
            if (IsRepeatDelivery)
            {
                RepeatDeliveryPrice = productListing.PriceSummary.PriceRepeatDelivery.Value.AsUSDollars();
                RepeatDeliverySavingsText = productListing.PriceSummary.RepeatDeliveryPriceText;
            }

            // Prices are set only when both a price summary and a stock status exist; otherwise
            // PriceLow and PriceHigh stay null and MsrpVisible keeps its default of false.
            if (productListing != null && productListing.PriceSummary != null && productListing.StockStatus != null)
            {
                PriceLow = productListing.PriceSummary.GetActualPrice().AsUSDollars();
                // The check is on PriceLow, but PriceHigh is filled from PriceMSRP. In-store-only
                // items never show the MSRP line.
                if (productListing.PriceSummary.PriceLow != null
                    && productListing.StockStatus != Core.Entities.Enums.Shared.StockStatusEnum.IN_STORE_ONLY)
                {
                    PriceHigh = productListing.PriceSummary.PriceMSRP.AsUSDollars();
                    MsrpVisible = true;
                }
                else
                {
                    MsrpVisible = false;
                }
            }

            Rating = productListing.StarRecommendedRating?.StarRating ?? 0;
            // The count is wrapped in parentheses, so 12 ratings give "(12)" and a missing rating
            // gives "(0)".
            RatingCount = $"({productListing.StarRecommendedRating?.NumberOfRatings ?? 0})";
            // The rating row is shown only when at least one rating exists.
            IsRatingContainerVisible = (productListing.StarRecommendedRating?.NumberOfRatings ?? 0) > 0;

            var swipeForMoreText = string.Empty;

            // With 5 items, index 1 gets only the swipe-right hint and index 5 only the swipe-left
            // hint. With a single item, index 1 of 1 takes this first branch and gets only the
            // swipe-right hint.
            if (index <= 1)
            {
                swipeForMoreText = AppResources.SwipeRightForNextImageText;
            }
            else if (index >= totalItemCount)
            {
                swipeForMoreText = AppResources.SwipeLeftForPreviousImageText;
            }

            // Only items strictly between the first and the last get both hints, joined by the
            // localized "or" text; for example, index 3 of 5.
            if (index > 1 && index < totalItemCount)
            {
                swipeForMoreText = $"{AppResources.SwipeRightForNextImageText} {AppResources.OrText} {AppResources.SwipeLeftForPreviousImageText}";
            }

            ItemSelectedCommand = itemSelectedCommand;
            // PriceHigh is null when MSRP is hidden; interpolation turns it into an empty string,
            // so the alt text then holds an empty segment between the name and the button text.
            ProductAltText =
                $"Product {index} {AppResources.OfText} {totalItemCount}. {ProductName}. {PriceHigh}. {AppResources.ButtonText}. {AppResources.DoubleTapToActivate}. {AppResources.OrText} {swipeForMoreText}.";
        }

        public string ProductName
        {
            get => _productName;
            set => SetProperty(ref _productName, value);
        }

        public string PriceLow
        {
            get => _priceLow;
            set => SetProperty(ref _priceLow, value);
        }

        public string PriceHigh
        {
            get => _priceHigh;
            set => SetProperty(ref _priceHigh, value);
        }

        public string RepeatDeliveryPrice
        {
            get => _repeatDeliveryPrice;
            set => SetProperty(ref _repeatDeliveryPrice, value);
        }

        public string RepeatDeliverySavingsText
        {
            get => _repeatDeliverySavingsText;
            set => SetProperty(ref _repeatDeliverySavingsText, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public string SavingsText
        {
            get => _savings;
            set => SetProperty(ref _savings, value);
        }

        public double Rating
        {
            get => _rating;
            set => SetProperty(ref _rating, value);
        }

        public bool IsRepeatDelivery
        {
            get => _isRepeatDelivery;
            set => SetProperty(ref _isRepeatDelivery, value);
        }

        public string RatingCount
        {
            get => _ratingCount;
            set => SetProperty(ref _ratingCount, value);
        }

        public string PromotionalText
        {
            get => _promotionalText;
            set => SetProperty(ref _promotionalText, value);
        }

        public bool IsRatingContainerVisible
        {
            get => _isRatingContainerVisible;
            set => SetProperty(ref _isRatingContainerVisible, value);
        }

        public bool MsrpVisible
        {
            get => _msrpVisible;
            set => SetProperty(ref _msrpVisible, value);
        }

        public string ProductAltText
        {
            get => _productAltText;
            set => SetProperty(ref _productAltText, value);
        }

        /// <summary>
        /// The listing passed to the constructor, kept so a selection handler can reach the
        /// underlying product.
        /// </summary>
        public ProductListing Product { get; private set; }
        /// <summary>
        /// The command is stored as given, not wrapped or checked.
        /// </summary>
        public ICommand ItemSelectedCommand { get; private set; }
    }
}
