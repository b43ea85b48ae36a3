using Solvonix.Core.Entities.Models.Shop.Product;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// One product bought before, as its row shows it; the row is read as one element: brand,
    /// name, price and its position in the list.
    /// </summary>
    public class BuyItAgainProductInfoDisplayModel
    {
        public ProductListing BuyItAgainProductInfo { get; set; }
        public string BrandName { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public string Price { get; set; }
        public string MSRPPrice { get; set; }
        public int CurrentItemIndex { get; set; }
        public int TotalListItems { get; set; }
        public string CellAutomationId { get; set; }

        public string AccessibilityText => $"{BrandName} {Name}, {Price}, {CurrentItemIndex} {OutOfText} {TotalListItems} {ListItemsText}, {ButtonActionAccessibilityText}";
    }
}
