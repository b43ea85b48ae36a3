/*
 * One selectable facet value with its display title, count, sort position and whether it is
 * selected.
 */
namespace Solvonix.DataObjects
{
    public class CategoryBucket
    {
        public int SortOrder { get; set; }
        public string FacetName { get; set; }
        public string Title { get; set; }
        public int Count { get; set; }
        public string Value { get; set; }
        public bool IsSelected { get; set; }
    }
}
