/*
 * One labelled line of text in the product details.
 */
namespace Solvonix.DataObjects
{
	public class ProductDetailRow
	{
		public string Label { get; set; }
		public string Text { get; set; }
	}
}
