/*
 * Status of a shipment for one product SKU. The quantity is kept as text, and IntQuantity parses
 * its whole-number part.
 */
using System;

namespace Solvonix.DataObjects
{
    public class OrderShipmentLevelStatus
    {
        public string ProductSKU { get; set; }
        public string Status { get; set; }
        public string Quantity { get; set; }
        public int? IntQuantity
        {
            get
            {
                if (String.IsNullOrWhiteSpace(Quantity))
                    return null;
                // Uses the text before the first dot. "3.00" gives 3, while "abc" or ".5" give
                // null because the part before the dot does not parse.
                String[] qtySplit = Quantity.Split('.');
                if (qtySplit.Length == 0)
                    return null;
                if (int.TryParse(qtySplit[0], out int qty))
                    return qty;
                return null;
            }
        }
    }
}
