/*
 * Settable data object for a gift card: id, account, masked card number, PIN and a decimal amount.
 */
namespace Solvonix.DataObjects
{
    public class GiftCard
    {
        public string Id { get; set; }
        public string Account { get; set; }
        public string MaskedCardNumber { get; set; }
        public string Pin { get; set; }
        public decimal Amount { get; set; }
    }
}
