/*
 * Body for altering a cart item's delivery method. Only Action, Id and StoreId are serialized, and
 * Action is always ALTER_DELIVERY_METHOD.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class CartDeliveryMethod
    {
        [JsonIgnore] public const string AlterDeliveryMethod = "ALTER_DELIVERY_METHOD";
        [JsonIgnore] public string OrderItemId { get; set; }
        [JsonIgnore] public string Sku { get; set; }
        [JsonIgnore] public string Quantity { get; set; }
        public string Action => AlterDeliveryMethod;
        public string Id { get; set; }
        public string StoreId { get; set; }
    }
}
