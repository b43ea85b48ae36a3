/*
 * Titled folder holding one labelled attribute row.
 */
namespace Solvonix.DataObjects
{
    public class ProductFolder
    {
        public string Title { get; set; }
        public ProductDetailRow Attributes { get; set; }
    }
}
