/*
 * Adds nothing to BaseCellViewModel; the alert, button, description, product and view-more cells
 * derive from it.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareItemsBaseCellViewModel : BaseCellViewModel
    {
    }
}
