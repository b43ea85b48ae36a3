/*
 * Price summary for a product; GetActualPrice chooses which of its prices applies.
 */
namespace Solvonix.DataObjects
{
	public class Price
	{
		public decimal? PriceLow { get; set; }
		public decimal PriceMSRP { get; set; }
		public string SalePriceText { get; set; }

		public decimal? PriceRepeatDelivery { get; set; }
		public string RepeatDeliveryPriceText { get; set; }

		/// <summary>
		/// Returns PriceRepeatDelivery when asked for and set, otherwise PriceLow when set,
		/// otherwise PriceMSRP. For example, repeat 8.99, low 9.99 and MSRP 12 give 8.99 with the
		/// flag and 9.99 without it.
		/// </summary>
		public decimal GetActualPrice(bool checkRepeatDeliveryPrice=false)
        {
			if (checkRepeatDeliveryPrice)
            {
				if (PriceRepeatDelivery.HasValue)
				{
					return PriceRepeatDelivery.Value;
				}
			}

			if (PriceLow == null)
			{
				return PriceMSRP;
			}
			else
			{
				return (decimal)PriceLow;
			}
		}
	}
}
