/*
 * Adds no state or behaviour of its own to BaseCellViewModel.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareGuestCellViewModel : BaseCellViewModel
    {
        public CompleteCareGuestCellViewModel()
        {
        }
    }
}
