/*
 * Pairs a cart with a message for a promo code outcome.
 */
namespace Solvonix.DataObjects;

public class PromoCodeResult
{
    public Cart Cart { get; set; }
    public string Message { get; set; }
}
