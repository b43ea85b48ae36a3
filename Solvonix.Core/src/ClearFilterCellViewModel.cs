using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// First row of a filter's section while values of it are chosen; tapping it clears them.
    /// </summary>
    public class ClearFilterCellViewModel : BaseCellViewModel
    {
        public ClearFilterCellViewModel(CategoryFilter filter)
        {
            CategoryFilter = filter;
        }

        public CategoryFilter CategoryFilter { get; }
    }
}
