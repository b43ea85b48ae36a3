/*
 * Kinds of filter a product category can offer; Unknown is the zero default.
 */
namespace Solvonix.DataObjects
{
    public enum CategoryFilterType
    {
        Unknown,
        Stars,
        Boolean,
        MultiSelect,
        SingleSelect,
        MultiSelectMutext
    }
}
