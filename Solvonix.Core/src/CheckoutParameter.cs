/*
 * Holds a guest email and an Apple Pay flag for checkout.
 */
namespace Solvonix.Core
{
    public class CheckoutParameter
    {
        public string GuestEmail { get; set; }
        public bool IsApplePay { get; set; }
    }
}
