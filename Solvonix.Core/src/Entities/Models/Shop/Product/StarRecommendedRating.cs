/*
 * Holds a star rating with its rating count, and a snapshot pairing an overall average with a list
 * of further rating entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class StarRecommendedRating
    {
        public double StarRating { get; set; }
        public int NumberOfRatings { get; set; }
    }

    public class StarRecommendedRatingSnapshot
    {
        public StarRecommendedRating AverageCustomerRatings { get; set; }
        public List<StarRecommendedRating> Snapshot { get; set; }
    }

}
