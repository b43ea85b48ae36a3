using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Header of one filter's section in the filter screen: the filter's title, the values chosen
    /// for it as subtitle, and whether its values are shown.
    /// </summary>
    public class FilterSectionHeaderCellViewModel : SectionHeaderCellViewModel
    {
        bool _isExpanded;
        string _subTitle;

        public FilterSectionHeaderCellViewModel(CategoryFilter filter) : base(filter?.Title)
        {
            CategoryFilter = filter;
        }

        public CategoryFilter CategoryFilter { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }
    }
}
