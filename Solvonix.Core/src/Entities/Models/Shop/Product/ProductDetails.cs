/*
 * Gathers the descriptive sections of a product: description, attribute folder, ingredient and
 * guaranteed analysis rows, and free-text details, warranty and directions.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shop.Product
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
