/*
 * Row with no members of its own beyond an empty constructor.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class QualifyingPurchasesCellViewModel : BaseCellViewModel
    {
        public QualifyingPurchasesCellViewModel()
        {
        }
    }
}
