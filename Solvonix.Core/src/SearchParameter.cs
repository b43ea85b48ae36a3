/*
 * Carries a single search query string to a screen.
 */
namespace Solvonix.Core
{
    public class SearchParameter
    {
        public string Query { get; set; }
    }
}
