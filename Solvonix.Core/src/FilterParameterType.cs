/*
 * Filter input kinds: Category, Barcode, Search and WholeHeartedSearch.
 */
namespace Solvonix.Core
{
    public enum FilterParameterType
    {
        Category,
        Barcode,
        Search,
        WholeHeartedSearch
    }
}
