/*
 * Shipping price and restriction flag for one order item within a shipping method.
 */
namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class ProductShippingDetail
    {
        public string OrderItemId { get; set; }
        public decimal Price { get; set; }
        public bool Restricted { get; set; }
    }
}
