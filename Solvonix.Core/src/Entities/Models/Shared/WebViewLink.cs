/*
 * A link with an image, ordered by a decimal SortOrder rather than an int.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
    public class WebViewLink
    {
        public string Link { get; set; }

        public string ImageUrl { get; set; }

        public decimal SortOrder { get; set; }

    }
}
