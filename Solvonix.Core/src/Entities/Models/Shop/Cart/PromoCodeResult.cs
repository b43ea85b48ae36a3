/*
 * Pairs the cart after applying a promo code with a message.
 */
namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class PromoCodeResult
    {
        public Cart Cart { get; set; }
        public string Message { get; set; }
    }
}
