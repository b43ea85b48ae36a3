/*
 * Configures a wallet screen: entry point, list type, whether to pop back to checkout, whether it
 * selects payment for the order named by RdOrderId, the cart's shipping address, the
 * IsBopusOnlyCart flag and preloaded payment methods.
 */
using System.Collections.Generic;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class WalletParameter
    {
        public WalletEntryPoint EntryPoint { get; set; }
        public WalletListType ListType { get; set; }
        public bool PopToCheckout { get; set; }
        public bool IsRdPaymentSelection { get; set; }
        public string RdOrderId { get; set; }
        public ShippingAddrress CartShippingAddresses { get; set; }
        public bool IsBopusOnlyCart { get; set; }
        public List<PaymentMethod> PaymentMethods { get; set; }
    }
}
