/*
 * Donation button data for the cart: image, text, action type, accessibility text, and the
 * donation choices it offers.
 */
namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class DonationSku
    {
        public string ButtonImageUrl { get; set; }
        public string ButtonText { get; set; }
        public string ButtonActionType { get; set; }
        public string ButtonAccessibilityText { get; set; }
        public DonationOptions DonationOptions { get; set; }
    }
}
