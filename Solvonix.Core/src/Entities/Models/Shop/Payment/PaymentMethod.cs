/*
 * Describes one payment method, such as a card, PayPal, Apple Pay or Klarna, with its billing
 * address, token, mask, flags for default, Repeat Delivery and Vital Care use, and the amount to
 * charge. Most properties carry explicit camelCase JSON names for Newtonsoft.Json. The CVV and AVS
 * response codes, error text and auth code travel alongside the stored details, so one object
 * holds both the method and the outcome of a charge against it.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Shop;
using Solvonix.Core.Entities.Models.Klarna;
using Solvonix.Core.Entities.Models.Shared;
using System;

namespace Solvonix.Core.Entities.Models.Shop.Payment
{
    public class PaymentMethod
    {
        [JsonProperty("address")]
        public Address Address { get; set; }
        /// <summary>
        /// Non-nullable, so an expiration missing from the JSON reads as DateTime.MinValue.
        /// </summary>
        [JsonProperty("expiration")]
        public DateTime Expiration { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("isDefaultPayment")]
        public bool IsDefaultPayment { get; set; }
        [JsonProperty("isRepeatDeliveryPayment")]
        public bool IsRepeatDeliveryPayment { get; set; }
        [JsonProperty("isRepeatDeliveryActive")]
        public bool IsRepeatDeliveryActive { get; set; }
        [JsonProperty("isVitalCarePayment")]
        public bool IsVitalCarePayment { get; set; }
        [JsonProperty("financingOption")]
        public string FinancingOption { get; set; }
        [JsonProperty("mask")]
        public string Mask { get; set; }
        [JsonProperty("paymentMethodType")]
        public PaymentMethodType PaymentMethodType { get; set; }
        /// <summary>
        /// The nested token keeps its own key mapping, as defined in PaymentToken.
        /// </summary>
        [JsonProperty("token")]
        public PaymentToken Token { get; set; }
        [JsonProperty("payPalEmail")]
        public string PayPalEmail { get; set; }
        [JsonProperty("fullName")]
        public string FullName { get; set; }
        /// <summary>
        /// Kept as decimal, while OrigTranAmount below is a string, so the two cannot be compared
        /// or summed without parsing.
        /// </summary>
        [JsonProperty("chargeTotal")]
        public decimal ChargeTotal { get; set; }
        [JsonProperty("isApplePay")]
        public bool IsApplePay { get; set; }
        [JsonProperty("cvvRespCode")]
        public string CvvRespCode { get; set; }
        [JsonProperty("avsRespCode")]
        public string AvsRespCode { get; set; }
        [JsonProperty("errorText")]
        public string ErrorText { get; set; }
        [JsonProperty("isAddressPals")]
        public bool IsAddressPals { get; set; }
        [JsonProperty("isKlarnaPay")]
        public bool IsKlarnaPay { get; set; }
        [JsonProperty("klarnaInfo")]
        public KlarnaInfo KlarnaInfo { get; set; }
        /// <summary>
        /// PayPalAuthorizationToken and FinancingOptionText have no JsonProperty, so
        /// Newtonsoft.Json uses the PascalCase property names as their keys.
        /// </summary>
        public string PayPalAuthorizationToken { get; set; }
        public string FinancingOptionText { get; set; }
        [JsonProperty("initialTransactionId")]
        public string InitialTransactionId { get; set; }
        [JsonProperty("origTranAmount")]
        public string OrigTranAmount { get; set; }
        /// <summary>
        /// The JSON key is all lowercase "authcode", unlike the camelCase keys around it.
        /// </summary>
        [JsonProperty("authcode")]
        public string 

Authcode{ get; set; }
    }
}
