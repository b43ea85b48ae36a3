using System;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Interfaces.Data;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    /// <summary>
    /// Product summary for lists (buy again, recently viewed, recommendations); kept in the local
    /// cache under its product id. StockStatus may be absent.
    /// </summary>
    public class ProductListing : ICachedEntity
    {
        public string Id { get; set; }
        public string BrandName { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public Price PriceSummary { get; set; }
        public StarRecommendedRating StarRecommendedRating { get; set; }
        public StockStatusEnum? StockStatus { get; set; }

        public string CacheKey => Id;

        public DateTime DateLastCached { get; set; }
    }
}
