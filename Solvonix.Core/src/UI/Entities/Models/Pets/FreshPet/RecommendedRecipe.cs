/*
 * Recipe recommendation as returned for a pet, with price text and subscription details; two
 * JSON-ignored properties parse PricePerDay for display and arithmetic.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{

    public class RecommendedRecipe
    {
        public int Id { get; set; }
        public string ProductId { get; set; }
        public string ImageUrl { get; set; }
        public string ProductName { get; set; }
        public int ProductSku { get; set; }
        public string PricePerDay { get; set; }
        public List<string> Benefits { get; set; }
        public FreshPetSubscriptionDetails Subscription { get; set; }
        [JsonIgnore]
        public string ActualPrice => string.IsNullOrEmpty(PricePerDay) || !double.TryParse(PricePerDay, out var price) ? "Price not found" : price.ToString("C2");
        [JsonIgnore]
        public decimal PricePerDayValue => decimal.TryParse(PricePerDay, out var price) ? price : new decimal(0.0);
    }
}
