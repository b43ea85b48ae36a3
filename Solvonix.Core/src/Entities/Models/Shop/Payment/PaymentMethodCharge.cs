/*
 * Pairs a payment type and identifier with the amount charged to that payment.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Shop;

namespace Solvonix.Core.Entities.Models.Shop.Payment
{
    public class PaymentMethodCharge
    {
        public PaymentMethodType PaymentType { get; set; }
        public string PaymentIdentifier { get; set; }
        public decimal ChargeTotal { get; set; }
    }
}
