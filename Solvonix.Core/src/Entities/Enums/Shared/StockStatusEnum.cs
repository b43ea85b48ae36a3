/*
 * Lists stock statuses for a product; UNKNOWN is first, which makes it the default.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
	public enum StockStatusEnum
	{
		UNKNOWN,
		IN_STOCK,
		OUT_OF_STOCK,
		IN_STORE_ONLY,
		IN_STOCK_HIDE_PRICE,
		STORE_PICKUP_AVAILABLE
	}
}
