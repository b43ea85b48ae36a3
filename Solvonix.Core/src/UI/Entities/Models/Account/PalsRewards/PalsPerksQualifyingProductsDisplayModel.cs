using Solvonix.Core.UI.Resources.Strings;
using ClubProduct = Solvonix.DataObjects.FoodClubProduct;

namespace Solvonix.Core.UI.Entities.Models.Account.PalsRewards
{
    /// <summary>
    /// One purchase under a perks coupon; returns are flagged for the view. index is 1-based, so
    /// with 3 products the rows read 1 of 3, 2 of 3 and 3 of 3.
    /// </summary>
    public class PalsPerksQualifyingProductsDisplayModel
    {
        public PalsPerksQualifyingProductsDisplayModel(ClubProduct product, int index, int totalCount)
        {
            Name = product.Name;
            IsReturn = product.IsReturn;
            PurchaseDateText = $"{product.Date:M/d/yyyy}";
            PriceText = $"{product.Price:$0.00}";
            // The row is read as one element: date, name and price, then its position.
            HintAccessibilityText = $"{PurchaseDateText}, {Name}, {PriceText}, {AppResources.ItemText} {index} {AppResources.OfText} {totalCount}";
        }

        public string Name { get; }
        public bool IsReturn { get; }
        public string PurchaseDateText { get; }
        public string PriceText { get; }
        public string HintAccessibilityText { get; }
    }
}
