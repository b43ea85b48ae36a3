/*
 * Search suggestions grouped into three separate lists: keywords, categories and brands.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class SearchSuggestionResponse
    {
        public List<SearchSuggestion> KeywordSuggestions { get; set; }
        public List<SearchSuggestion> CategorySuggestions { get; set; }
        public List<SearchSuggestion> BrandSuggestions { get; set; }
    }
}
