using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Overall average rating together with the per-item breakdown list.
    /// </summary>
    public class StarRecommendedRatingSnapshot
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once MemberCanBePrivate.Global
        public StarRecommendedRating AverageCustomerRatings { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        // ReSharper disable once MemberCanBePrivate.Global
        public List<StarRecommendedRating> Snapshot { get; set; }
    }
}
