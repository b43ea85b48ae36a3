/*
 * Options for payment-method screens: the entry point, the method being edited or created,
 * checkout and repeat-delivery context, and whether to return a result.
 */
using System;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PaymentMethodParameter
    {
        public WalletEntryPoint EntryPoint { get; set; }

        public PaymentMethod PaymentMethod { get; set; }

        public bool FromCheckout { get; set; }

        public ShippingAddrress ShippingAddrress { get; set; }

        public string RdOrderId { get; set; }

        public bool IsWithinRepeatDelivery { get; set; }

        public bool IsBopusOnlyCart { get; set; }
        
        public bool HasShippingAddrFromCheckout
        {
            // True only when opened from checkout with a shipping address supplied.
            get { return EntryPoint == WalletEntryPoint.Checkout && ShippingAddrress != null; }
        }

        public bool ReturnResult { get; set; }

        public PaymentMethodParameter()
        {
            // Starts with an empty PaymentMethod, so an instance built this way has a non-null
            // method.
            PaymentMethod = new PaymentMethod();
        }

        public PaymentMethodParameter(PaymentMethod method)
        {
            // A null method throws ArgumentException, so both constructors that take a method
            // start with a non-null one; the public setter can still assign null later.
            this.PaymentMethod = method ?? throw new ArgumentException("Payment method cannot be null");
        }

        public PaymentMethodParameter(PaymentMethod method, ShippingAddrress shippingAddress)
            : this(method)
        {
            this.ShippingAddrress = shippingAddress;
        }
    }
}
