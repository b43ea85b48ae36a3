/*
 * Marks a subcategory cell as inactive, active, or in an alert state.
 */
namespace Solvonix.Core
{
    public enum SubCategoryCellStatus
    {
        Inactive,
        Active,
        Alert
    }
}
