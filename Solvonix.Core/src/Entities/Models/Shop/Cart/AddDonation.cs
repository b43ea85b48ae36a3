/*
 * Request data for adding a donation to the cart: the item's id and name, a quantity, and its
 * filled purchasing option.
 */
using Solvonix.Core.Entities.Models.Shop.Product;
using ProductOptionFilled = Solvonix.DataObjects.ProductOptionFilled;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class AddDonation
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
        public ProductOptionFilled PurchasingOptionsFilled { get; set; }
    }
}
