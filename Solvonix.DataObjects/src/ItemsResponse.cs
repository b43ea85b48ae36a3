/*
 * Generic paged list of items, with the page number, the limit, the total item count and the count
 * on this page.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class ItemsResponse<T>
    {
        public int Page { get; set; }
        public int Limit { get; set; }
        public int Total_Items { get; set; }
        public int Page_Items { get; set; }
        public List<T> Items { get; set; }
    }
}
