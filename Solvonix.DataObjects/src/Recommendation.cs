/*
 * Recommendation with a name, type, description, button text and action, and the product category
 * or product (SKU, name, image) it points to.
 */
using System;

namespace Solvonix.DataObjects
{
    public class Recommendation
    {
        public string Name { get; set; }

        public string RecommendationType { get; set; }

        public string RecommendationDescription { get; set; }

        public string ButtonText { get; set; }

        public string ButtonAction { get; set; }

        public string ProductCategoryId { get; set; }

        public string ProductSku { get; set; }

        public string ProductName { get; set; }

        public string ProductImageUrl { get; set; }
        /// <summary>
        /// Both flags compare RecommendationType ignoring case under the invariant culture, so
        /// "Product" counts as product. A null type makes both flags false.
        /// </summary>
        public bool IsProductType => RecommendationType?.Equals("product", StringComparison.InvariantCultureIgnoreCase) ?? false;
        public bool IsActionType => RecommendationType?.Equals("action", StringComparison.InvariantCultureIgnoreCase) ?? false;
        public bool ProductCategoryDefaultAction { get; set; }
    }
}
