/*
 * Order item and product plus a shipment action; Action is a plain string, not limited to the two
 * constants.
 */
namespace Solvonix.Core.Entities.Models.Shop.Checkout
{
    public class ShipmentProductInfo
    {
        public const string SplitAction = "split";
        public const string CombineAction = "combine";

        public string Action { get; set; }
        public string OrderId { get; set; }
        public string OrderItemId { get; set; }
        public string ProductId { get; set; }
    }
}
