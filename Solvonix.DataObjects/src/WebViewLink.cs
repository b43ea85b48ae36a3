/*
 * A web link with an image URL and a decimal sort order.
 */
namespace Solvonix.DataObjects
{
    public class WebViewLink
    {
        public string Link { get; set; }
        public string ImageUrl { get; set; }
        public decimal SortOrder { get; set; }
    }
}
