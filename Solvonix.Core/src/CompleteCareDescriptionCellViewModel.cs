/*
 * Holds one description string for a cell tagged "SubCategoryDependentItemTag". Unlike its sibling
 * item cells, it sets no target height of its own.
 */
namespace Solvonix.Core
{
    public class CompleteCareDescriptionCellViewModel : CompleteCareItemsBaseCellViewModel
    {
        private string _description;

        public string Description { get => _description; set => SetProperty(ref _description, value); }

        public CompleteCareDescriptionCellViewModel(string description)
        {
            Tag = "SubCategoryDependentItemTag";
            Description = description;
        }
    }
}
