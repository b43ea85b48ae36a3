/*
 * Result of validating an account by number: validity, card type, a single token, and the security
 * code and address results.
 */
namespace Solvonix.DataObjects
{
    public class ValidateAccountByNumberResponse
    {
        public bool AccountValid { get; set; }
        public CardType CardType { get; set; }
        public PaymentToken Token { get; set; }
        public bool AccountSecurityCodeValid { get; set; }
        public string AccountBillingAddressValidationResult { get; set; }
    }
}
