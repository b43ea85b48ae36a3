/*
 * Switches the vet list between editing entries and selecting one.
 */
namespace Solvonix.Core
{
    public enum VetListViewModelMode
    {
        Editing,
        Selection
    }
}
