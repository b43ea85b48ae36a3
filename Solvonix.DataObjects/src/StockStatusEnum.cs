/*
 * Stock states for a product; UNKNOWN is the zero default.
 */
namespace Solvonix.DataObjects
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
