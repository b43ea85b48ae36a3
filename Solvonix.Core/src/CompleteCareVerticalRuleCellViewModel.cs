namespace Solvonix.Core
{
    public class CompleteCareVerticalRuleCellViewModel : BaseCellViewModel
    {
        // This cell is part of an external list and will be included on multiple sections
        // SectionIndex - will be used to identify each visible instance of this viewmodel
        public CompleteCareVerticalRuleCellViewModel(int sectionIndex = 0)
        {
            // Shares the tag with the items row, marking it as dependent on the selected
            // sub-category.
            Tag = "SubCategoryDependentItemTag";
            this.CellHeightTarget = 64;
            CellWidthTarget = 16;
            this.SectionIndex = sectionIndex;
        }
    }
}
