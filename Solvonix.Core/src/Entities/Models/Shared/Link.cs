/*
 * Describes a link by its URL, its display text and a sort position.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
    public class Link
    {
        public int SortOrder { get; set; }
        public string? Url { get; set; }
        public string? Text { get; set; }
    }
}
