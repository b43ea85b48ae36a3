/*
 * Wraps the product's attribute folder inside ProductDetails.
 */
namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class ProductAttributes
    {
        public ProductFolder ProductFolder { get; set; }
    }
}
