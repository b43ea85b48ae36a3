/*
 * Holds bindable text for a product's star rating and review count, raising change notifications
 * through SetProperty so bound views refresh. SetRating fills every property from one rating and
 * then shows the rating container; when rating.IsNull() is true nothing changes, so the container
 * stays hidden from its false default.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Entities.Models.Shop.ProductDetail
{
    public class ProductRatingDisplayModel : ObservableObject
    {
        string _productRating;
        string _numberOfReviews;
        string _ratingViewAccessibilityText;
        bool _isRatingContainerVisible;

        public string ProductRating
        {
            get => _productRating;
            set => SetProperty(ref _productRating, value);
        }

        public string NumberOfReviews
        {
            get => _numberOfReviews;
            set => SetProperty(ref _numberOfReviews, value);
        }

        public string RatingViewAccessibilityText
        {
            get => _ratingViewAccessibilityText;
            set => SetProperty(ref _ratingViewAccessibilityText, value);
        }

        public bool IsRatingContainerVisible
        {
            get => _isRatingContainerVisible;
            set => SetProperty(ref _isRatingContainerVisible, value);
        }
        
        public void SetRating(StarRecommendedRating rating)
        {
            if (rating.IsNull())
                return;
            
            NumberOfReviews = $"{rating?.NumberOfRatings ?? default} {AppResources.CustomerReviewsText}";
            // The "#.#" format drops a trailing zero, so 4.0 shows as "4" and 4.5 as "4.5", while
            // zero yields an empty string.
            ProductRating = (rating?.StarRating ?? default).RoundToNearestHalfPoint().ToString("#.#");
            // Reads ProductRating, so it must follow the assignment above.
            RatingViewAccessibilityText = $" {ProductRating} {AppResources.StarRatingReviewText} ," +
                                          $"{AppResources.ButtonText}";
            IsRatingContainerVisible = true;
        }
    }
}
