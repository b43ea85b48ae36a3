/*
 * A recommendation whose kind comes from the RecommendationType string, which two computed
 * properties test.
 */
using System;

namespace Solvonix.Core.Entities.Models.WholeHealth
{
    public class WholeHealthRecommendation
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

		public bool IsProductType
		{
			// Matches "product" in any casing under the invariant culture. A null type gives
			// false, and any type other than "product" or "action" makes both properties false.
			get => RecommendationType?.Equals("product", StringComparison.InvariantCultureIgnoreCase) ?? false;
		}

		public bool IsActionType
		{
			get => RecommendationType?.Equals("action", StringComparison.InvariantCultureIgnoreCase) ?? false;
		}

		public bool ProductCategoryDefaultAction { get; set; }
	}
}
