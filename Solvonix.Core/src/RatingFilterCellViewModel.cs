using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// A star-rating filter value; Rating is the number of stars shown.
    /// </summary>
    public class RatingFilterCellViewModel : BaseFilterBucketCellViewModel
    {
        decimal _rating;

        public RatingFilterCellViewModel(CategoryFilter filter, CategoryBucket bucket) : base(filter, bucket)
        {
        }

        public decimal Rating
        {
            get => _rating;
            set => SetProperty(ref _rating, value);
        }
    }
}
