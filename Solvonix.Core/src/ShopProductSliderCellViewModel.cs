/*
 * Builds a horizontal product slider cell: a title, optional title and background colors, and one
 * inner cell view model per product listing. The inner ShopProductCollectionViewCellViewModel
 * turns a ProductListing into display strings and flags for name, prices, repeat delivery, rating
 * and accessibility text. When a slide is chosen, ItemSelectedAsync sends that product's Id to the
 * command passed in by the owner and then runs the base handling. HandleSelection reports whether
 * such a command exists.
 */
using Solvonix.DataObjects;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class ShopProductSliderCellViewModel : BaseSliderCellViewModel
    {
        #region Fields

        private string _title;
        private bool _UsePersonalizedPresentation;

        #endregion

        #region Properties

        /// <summary>
        /// Starts as charcoal. The constructor replaces it only when a non-default color is passed.
        /// </summary>
        Color _TitleColor = Colors.SolvonixNewCharcoal;
        public Color TitleColor
        {
            get => _TitleColor;
            set => SetProperty(ref _TitleColor, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool UsePersonalizedPresentation 
        { 
            get => _UsePersonalizedPresentation; 
            set => SetProperty(ref _UsePersonalizedPresentation, value); 
        }

        #endregion

        /// <summary>
        /// The owner's command, which receives a product Id on selection. It may be null, and then
        /// HandleSelection is false.
        /// </summary>
        IMvxCommand<string> _relayedSlideSelectedCommand;

        #region Constructor

        public ShopProductSliderCellViewModel(string title,
            IEnumerable<ProductListing> products,
            IMvxCommand<string> slideSelectedCommand,
            Color titleColor = default,
            Color backgroundColor = default)
        {
            Title = title.ToTitleCase();

            // With null or empty products, ListItems is not assigned here and keeps whatever the
            // base class starts with.
            if (products != null && products.Any())
            {
                // Every product cell gets charcoal text, whatever titleColor is passed to the
                // slider.
                ListItems = new MvxObservableCollection<BaseCellViewModel>(
                    products.Select(p => new ShopProductCollectionViewCellViewModel(p, Colors.SolvonixNewCharcoal)));
            }

            _relayedSlideSelectedCommand = slideSelectedCommand;


            // default(Color) means "not given". In that case the title color keeps its charcoal
            // start value and BackgroundColor keeps the base value.
            if (titleColor != default)
                _TitleColor = titleColor;

            if (backgroundColor != default)
                BackgroundColor = backgroundColor;

            // Sets the filled and outline dot image names on the base slider.
            FilledDotImageName = ImageStrings.img_page_control_filled;
            OutlineDotImageName = ImageStrings.img_page_control_outline;
        }

        #endregion

        #region Overrides

        public override bool HandleSelection => _relayedSlideSelectedCommand != null;

        /// <summary>
        /// The selected item is read as a product cell, and its Product.Id is executed on the
        /// relayed command. With no command, only the base handling runs.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            _relayedSlideSelectedCommand?.Execute((item as ShopProductCollectionViewCellViewModel).Product.Id);

            return base.ItemSelectedAsync(item);
        }

        #endregion

        #region Inner Classes

        /// <summary>
        /// Maps one ProductListing to bindable values, all computed once in the constructor. The
        /// listing itself is kept in Product.
        /// </summary>
        public class ShopProductCollectionViewCellViewModel : BaseCellViewModel
        {
            #region Fields

            private Color _TitleColor;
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
            private string _productDescription;

            #endregion

            #region Properties

            public Color TitleColor
            {
                get => _TitleColor;
                set => SetProperty(ref _TitleColor, value);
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

            public ProductListing Product { get; private set; }

            public string ProductDescription
            {
                get => _productDescription;
                set => SetProperty(ref _productDescription, value);
            }

            #endregion

            #region Constructor

            public ShopProductCollectionViewCellViewModel(ProductListing productListing, Color textColor = default)
            {
                Product = productListing;

                ImageUrl = productListing.ImageUrl ?? string.Empty;
                ProductName = productListing.Name ?? string.Empty;

                // True only when the price summary has a repeat delivery price. That price is then
                // formatted with the current culture's currency format at two decimals, so 12.5
                // becomes "$12.50" under a US culture.
                IsRepeatDelivery = Product?.PriceSummary?.PriceRepeatDelivery != null;

                if (IsRepeatDelivery)
                {
                    RepeatDeliveryPrice = productListing.PriceSummary.PriceRepeatDelivery.Value.ToString("C2");
                    RepeatDeliverySavingsText = productListing.PriceSummary.RepeatDeliveryPriceText;
                }

                // Without a price summary, PriceLow and PriceHigh stay null and MsrpVisible stays
                // false.
                if (productListing != null && productListing.PriceSummary != null)
                {
                    PriceLow = productListing.PriceSummary.GetActualPrice().AsUSDollars();

                    // When PriceSummary.PriceLow has a value, PriceHigh is filled from PriceMSRP
                    // and marked visible. Otherwise PriceHigh stays unset and hidden.
                    if (productListing.PriceSummary.PriceLow != null)
                    {
                        PriceHigh = productListing.PriceSummary.PriceMSRP.AsUSDollars();
                        MsrpVisible = true;
                    }
                    else
                    {
                        MsrpVisible = false;
                    }
                }

                // Missing rating data gives a rating of 0 and a count of "(0)", and hides the
                // rating container. For example, 42 ratings give "(42)" and a visible container.
                Rating = productListing.StarRecommendedRating?.StarRating ?? 0;
                RatingCount = $"({productListing.StarRecommendedRating?.NumberOfRatings ?? 0})";
                IsRatingContainerVisible = (productListing.StarRecommendedRating?.NumberOfRatings ?? 0) > 0;

                // A default color falls back to charcoal, matching what the slider passes in.
                TitleColor = textColor == default ? Colors.SolvonixNewCharcoal : textColor;

                // The accessibility text joins brand and name with a space. For example, brand "B"
                // and name "N" give "B N".
                ProductDescription = $"{Product.BrandName} {Product.Name}";
            }

            #endregion
        }

        #endregion
    }
}
