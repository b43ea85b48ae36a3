/*
 * Groups facet buckets under one display title.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class CategoryFacet
    {
        public string Title { get; set; }
        public List<CategoryBucket> Buckets { get; set; }
    }
}
