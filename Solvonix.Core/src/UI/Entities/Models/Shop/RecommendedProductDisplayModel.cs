/*
 * Holds the data for one recommended product tile: its grid column, title, image, accessibility
 * text, source listing and a buy-again flag. It raises no change notifications, so changes made
 * after binding don't update the view.
 */
using Solvonix.Core.Entities.Models.Shop.Product;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    public class RecommendedProductDisplayModel
    {
        public int Column { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string AccessibilityText { get; set; }
        public ProductListing Product { get; set; }
        public bool IsBuyAgainItem { get; set; }
    }
}
