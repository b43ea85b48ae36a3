/*
 * One batch of reviews with a star and recommendation rating snapshot, the total review count, and
 * Num and Offset values.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class ReviewResponse
    {
        public StarRecommendedRatingSnapshot StarRecommendedRatingSnapshot { get; set; }
        public int Num { get; set; }
        public int Offset { get; set; }
        public int TotalNumberOfReviews { get; set; }
        public List<Review> Reviews { get; set; }
    }
}
