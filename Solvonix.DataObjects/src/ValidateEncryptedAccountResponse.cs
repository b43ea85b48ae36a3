/*
 * Result of validating an encrypted account: card type, tokens, validity and security code
 * outcomes, address verification, authorization details, and the service and host response codes.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class ValidateEncryptedAccountResponse
    {
        public CardType CardType { get; set; }
        public List<PaymentToken> Tokens { get; set; }

        public bool AccountValid { get; set; }
        public bool AccountSecurityCodeValid { get; set; }
        public string AccountSecurityCodeValidationResult { get; set; }
        public string AccountBillingAddressVerificationResult { get; set; }
        public string AuthorizationCode { get; set; }
        public int AuditId { get; set; }
        public bool IsApproved { get; set; }
        /// <summary>
        /// Typed as object, so any JSON value the service sends for this field can be taken in
        /// without a fixed type.
        /// </summary>
        public object CreditToDebitConversionType { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public int HostType { get; set; }
        public string HostResponseCode { get; set; }
        public DateTime RequestExpirationUTC { get; set; }
    }
}
