/*
 * Exposes an MvvmCross AddCommand for a view-model with an add action.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public interface IMenuAddViewModel
    {
        IMvxCommand AddCommand { get; }
    }
}
