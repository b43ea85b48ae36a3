using System;
using System.Collections.Generic;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// The average rating and the number of ratings per star; choosing a star filters the reviews.
    /// </summary>
    public class ReviewBreakdownCellViewModel : BaseCellViewModel
    {
        public ReviewBreakdownCellViewModel(Action<string> filterByRating, StarRecommendedRatingSnapshot snapshot)
        {
            FilterCommand = new MvxCommand<string>(filterByRating);
            Snapshot = snapshot;
        }

        public IMvxCommand<string> FilterCommand { get; }

        public StarRecommendedRatingSnapshot Snapshot { get; }

        public double AverageRating => Snapshot?.AverageCustomerRatings?.StarRating ?? 0;

        public List<StarRecommendedRating> Ratings => Snapshot?.Snapshot;
    }
}
