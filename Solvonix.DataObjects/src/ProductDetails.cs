/*
 * Groups a product's description, attributes, ingredient and analysis rows, and its free-text
 * details, warranty and directions.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class ProductDetails
	{
		public ProductDescription ProductDescription { get; set; }
		public ProductAttributes Attributes { get; set; }
		public List<ProductDetailRow> IngredientsAndGuarenteedAnalysis { get; set; }
		public string AdditionalDetails { get; set; }
		public string Warranty { get; set; }
		public string Directions { get; set; }
	}
}
