/*
 * Search query body whose filter list is written under the JSON key "filters".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class ProductListingSearchQueryParameter
    {
        [JsonProperty("filters")]
        public List<Filter> Filters { get; set; }
    }
}
