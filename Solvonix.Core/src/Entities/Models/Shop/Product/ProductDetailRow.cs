/*
 * A single label and text pair, used for ingredient rows and folder attributes.
 */
namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class ProductDetailRow
    {
        public string Label { get; set; }
        public string Text { get; set; }
    }
}
