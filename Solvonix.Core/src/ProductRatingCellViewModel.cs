/*
 * Formats a product's star rating and review count for display. It also serves as a navigation
 * source to ReviewsViewModel, carrying the product detail setup as the parameter.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ProductRatingCellViewModel : BaseCellViewModel, IViewModelDestination
	{
		string _productRating;
		string _numberOfReviews;
		string _ratingViewAccessibilityText;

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

		public bool ShouldNavigate => true;
		public Type ViewModelDestination => typeof(ReviewsViewModel);
		public object ParameterValue { get; private set; }

		public ProductRatingCellViewModel(StarRecommendedRating rating, ProductDetailSetup setup)
        {
			ParameterValue = setup;

			// A null rating counts as 0 reviews.
			NumberOfReviews = (rating?.NumberOfRatings ?? 0) + " " + Resources.Localization.strings.customer_reviews;
			// The "#.#" format drops a zero fraction: a rounded 4.0 becomes "4", 3.5 stays "3.5",
			// and 0 becomes an empty string.
			ProductRating = (rating?.StarRating ?? 0d).RoundToNearestHalfPoint().ToString("#.#");
            // Built from the already formatted rating, so it repeats whatever text ProductRating
            // shows.
            RatingViewAccessibilityText = " " + ProductRating + " star Rating Review ,Button";
        }
    }
}
