/*
 * Wraps a product's folder of attribute details.
 */
namespace Solvonix.DataObjects
{
	public class ProductAttributes
	{
		public ProductFolder ProductFolder { get; set;  }
	}
}
