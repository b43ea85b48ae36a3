/*
 * Pairs a folder title with a single label and text row.
 */
namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class ProductFolder
    {
        public string Title { get; set; }
        public ProductDetailRow Attributes { get; set; }
    }
}
