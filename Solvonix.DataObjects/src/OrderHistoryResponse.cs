/*
 * Page of simple orders; ItemCount is derived from Results and is 0 when Results is null, and
 * Offset returns PageNumber.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class OrderHistoryResponse
    {
        public int ItemCount => Results?.Count ?? 0;
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int Offset => PageNumber;
        public int TotalResults { get; set; } 
        public List<OrderSimple> Results { get; set; }
    }
}
