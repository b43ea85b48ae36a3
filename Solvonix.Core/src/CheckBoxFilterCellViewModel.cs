using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// A filter value that is checked and unchecked on its own.
    /// </summary>
    public class CheckBoxFilterCellViewModel : BaseFilterBucketCellViewModel
    {
        public CheckBoxFilterCellViewModel(CategoryFilter filter, CategoryBucket bucket) : base(filter, bucket)
        {
        }
    }
}
