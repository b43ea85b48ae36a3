/*
 * Bundles one product listing search: the results with their total, the filters and facets that
 * refine them, store info, offers, same-day filter state, a category name and navigation text.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class ProductListingSearchResponse
    {
        public List<CategoryFilter> Filters { get; set; }
        public int TotalNumber { get; set; }
        public List<ProductListing> Results { get; set; }
        public List<CategoryFacet> Facets { get; set; }
        public Store StoreInfo { get; set; }
        public List<Offer> Offers { get; set; }
        public bool ShowSameDayFilter { get; set; }
        public bool SameDayFilterSelected { get; set; }
        public string CategoryName { get; set; }
        public string NavigateTo { get; set; }
    }
}
