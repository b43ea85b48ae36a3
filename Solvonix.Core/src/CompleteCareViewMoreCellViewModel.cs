/*
 * Exposes the caller's show-more action as a command on a cell tagged like the other item cells,
 * with a fixed target height of 50.
 */
using System;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class CompleteCareViewMoreCellViewModel : CompleteCareItemsBaseCellViewModel
    {
        public IMvxCommand ShowMoreCommand { get; private set; }

        public CompleteCareViewMoreCellViewModel(Action doShowMoreAction)
        {
            Tag = "SubCategoryDependentItemTag";
            ShowMoreCommand = new MvxCommand(doShowMoreAction);
            CellHeightTarget = 50;
        }
    }
}
