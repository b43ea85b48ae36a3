/*
 * Describes a payment method: address, expiry, label and mask, type and token, applied and
 * remaining balances, PayPal authorization and email, the holder's full name, financing option
 * text, an Apple Pay flag, card verification response codes (CVV and AVS) and repeat delivery
 * flags.
 */
using System;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class PaymentMethod
    {
        public Address Address { get; set; }
        public DateTime Expiration { get; set; }
        public string Id { get; set; }
        public bool IsAddressPals { get; set; }
        public bool IsDefaultPayment { get; set; }
        public bool IsRepeatDeliveryActive { get; set; }
        public string Label { get; set; }
        public string Mask { get; set; }
        public PaymentMethodType PaymentMethodType { get; set; }
        public Token Token { get; set; }
        public decimal BalanceApplied { get; set; }
        public decimal BalanceRemaining { get; set; }
        public string PayPalAuthorizationToken { get; set; }
        public string PayPalEmail { get; set; }
        public string FullName { get; set; }
        public string FinancingOption { get; set; }
        public string FinancingOptionText { get; set; }
        public bool IsApplePay { get; set; }
        public string CvvRespCode { get; set; }
        public string AvsRespCode { get; set; }
        public bool IsRepeatDeliveryOrder { get; set; }
    }
}
