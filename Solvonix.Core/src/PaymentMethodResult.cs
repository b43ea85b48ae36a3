/*
 * Pairs a payment method with the account validation response returned for it; the constructor
 * sets both, and the public setters can still replace them.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PaymentMethodResult
    {
        public PaymentMethod PaymentMethod { get; set; }
        public ValidateEncryptedAccountResponse Response { get; set; }

        public PaymentMethodResult(PaymentMethod paymentMethod, ValidateEncryptedAccountResponse response)
        {
            PaymentMethod = paymentMethod;
            Response = response;
        }
    }
}
