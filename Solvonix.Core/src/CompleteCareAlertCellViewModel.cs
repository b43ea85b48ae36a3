/*
 * Holds the text for an alert cell tagged "SubCategoryDependentItemTag". The cell has a fixed
 * target height of 145, and AlertText raises change notification through SetProperty.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class CompleteCareAlertCellViewModel : CompleteCareItemsBaseCellViewModel
    {
        private string _alertText;

        public string AlertText { get => _alertText; set => SetProperty(ref _alertText, value); }

        public CompleteCareAlertCellViewModel(string text)
        {
            Tag = "SubCategoryDependentItemTag";
            AlertText = text;
            CellHeightTarget = 145;
        }
    }
}
