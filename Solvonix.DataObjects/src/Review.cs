using System;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// A single customer review with its title, text, star rating, author and creation date.
    /// </summary>
    public class Review
    {
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Title { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Text { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public StarRecommendedRating CustomerStarRating { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string CustomerName { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DateTime DateCreated { get; set; }
    }
}
