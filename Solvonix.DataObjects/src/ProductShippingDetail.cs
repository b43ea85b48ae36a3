/*
 * Shipping price and restriction flag for one order item.
 */
namespace Solvonix.DataObjects;

public class ProductShippingDetail
{
    public string OrderItemId { get; set; }
    public decimal Price { get; set; }
    public bool Restricted { get; set; }
}
