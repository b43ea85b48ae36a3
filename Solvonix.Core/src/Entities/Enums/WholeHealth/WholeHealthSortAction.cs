/*
 * Lists whole health sort actions: continue, skip or sort all.
 */
namespace Solvonix.Core.Entities.Enums.WholeHealth
{
    public enum WholeHealthSortAction
    {
        Continue,
        Skip,
        SortAll
    }
}
