namespace Solvonix.DataObjects
{
    /// <summary>
    /// Share of an order charged to one payment method.
    /// </summary>
    public class PaymentMethodCharge
    {
        public PaymentMethodType PaymentType { get; set; }
        // The label of this payment method or the masked display version of the credit card
        public string PaymentIdentifier { get; set; }
        // This is in the order of what COULD be paid for the item with this payment method
        public decimal ChargeTotal { get; set; }
        public bool IsApplePay { get; set; }
    }
}
