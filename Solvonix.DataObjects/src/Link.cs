/*
 * Settable data object for a link: URL, display text and an integer sort order.
 */
namespace Solvonix.DataObjects
{
    public class Link
    {
        public int SortOrder { get; set; }
        public string Url { get; set; }
        public string Text { get; set; }
    }
}
