using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// One customer review: title, text, author, date and stars.
    /// </summary>
    public class ReviewCellViewModel : BaseCellViewModel
    {
        public ReviewCellViewModel(Review review)
        {
            Review = review;
        }

        public Review Review { get; }

        public string Title => Review?.Title;

        public string Text => Review?.Text;

        public string CustomerName => Review?.CustomerName;

        /// <summary>
        /// Formatted as a short date in the current culture. A null review gives null.
        /// </summary>
        public string DateCreated => Review?.DateCreated.ToString("d");

        /// <summary>
        /// A missing review or rating shows as 0 stars.
        /// </summary>
        public double StarRating => Review?.CustomerStarRating?.StarRating ?? 0;
    }
}
