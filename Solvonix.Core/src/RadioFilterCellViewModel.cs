using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// A filter value of which only one can be chosen.
    /// </summary>
    public class RadioFilterCellViewModel : BaseFilterBucketCellViewModel
    {
        public RadioFilterCellViewModel(CategoryFilter filter, CategoryBucket bucket) : base(filter, bucket)
        {
        }
    }
}
