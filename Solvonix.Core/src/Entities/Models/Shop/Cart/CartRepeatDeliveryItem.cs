/*
 * One cart line's repeat-delivery entry, keyed by SKU and order item Id, with its pickup and
 * selection flags, savings, frequency, name and image.
 */
namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class CartRepeatDeliveryItem
    {
        public string Sku { get; set; }
        public string OrderItemId { get; set; }
        public bool IsBopus { get; set; }
        public bool IsSelected { get; set; }
        public bool IsFreshPetProduct { get; set; }
        public decimal Savings { get; set; }
        public string RDFrequency { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
    }
}
