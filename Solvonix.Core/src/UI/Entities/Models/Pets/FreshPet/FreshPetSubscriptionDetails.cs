/*
 * Subscription summary for a recipe as title and value text pairs, plus the case count, price per
 * case, recommended flag and daily food cups.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetSubscriptionDetails
    {
        public string SubscriptionTitle { get; set; }

        public string SubscriptionFieldId { get; set; }

        public string SubscriptionValue { get; set; }

        public string RecipeTitle { get; set; }

        /// <summary>
        /// RecommendationsDisplayModel shows this value as the bullet-point text of its cell.
        /// </summary>
        public string RecipeValue { get; set; }

        public string PricePerDayTitle { get; set; }

        public string PricePerDayValue { get; set; }

        public string EstimatedTotalTitle { get; set; }

        public string EstimatedTotalValue { get; set; }

        public int NoOfCases { get; set; }

        public double PricePerCase { get; set; }

        public bool IsRecommended { get; set; }

        public string FoodCupsPerDay { get; set; }
    }
}
