/*
 * Plain data record for one purchased product: its name, date, price and whether it was a return.
 */
using System;

namespace Solvonix.DataObjects
{
    public class FoodClubProduct
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public decimal Price { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool IsReturn { get; set; }
    }
}
