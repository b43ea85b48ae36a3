namespace Solvonix.DataObjects
{
    /// <summary>
    /// Average star value and the number of ratings behind it.
    /// </summary>
    public class StarRecommendedRating
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public double StarRating { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public int NumberOfRatings { get; set; }
    }
}
