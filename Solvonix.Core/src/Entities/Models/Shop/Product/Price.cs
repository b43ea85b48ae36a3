/*
 * Groups a product's price points and display texts and picks the effective price.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class Price
    {
        public decimal? PriceUSD { get; set; }
        public decimal? PriceLow { get; set; }
        public decimal PriceMSRP { get; set; }
        public string SalePriceText { get; set; }
        public decimal? PriceRepeatDelivery { get; set; }
        public string RepeatDeliveryPriceText { get; set; }

        /// <summary>
        /// Uses the Repeat Delivery price only when asked for and set; otherwise PriceLow, or
        /// PriceMSRP if PriceLow is null. Example: PriceLow null, MSRP 20 gives 20.
        /// </summary>
        public decimal GetActualPrice(bool checkRepeatDeliveryPrice = false) =>
            checkRepeatDeliveryPrice && PriceRepeatDelivery.HasValue ?
            PriceRepeatDelivery.Value : PriceLow.GetValueOrDefault(PriceMSRP);
    }
}
