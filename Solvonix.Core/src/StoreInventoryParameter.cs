/*
 * Passes a SKU, a quantity as text, and the view type to return to.
 */
using System;
using Solvonix.Core;

namespace Solvonix.Core
{
    public class StoreInventoryParameter
    {
        public string Sku { get; set; }
        public string Quantity { get; set; }
        public Type ReturnViewType { get; set; }
    }
}
