/*
 * Request to validate a plain account number, with flags asking for security code and address
 * checks and for tokens; tender type and entry mode are sent by name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Solvonix.DataObjects
{
    public class ValidateAccountByNumberRequest : BaseWebEPSRequest
    {
        public ValidateAccountByNumberRequest(DateTime expiration) : base(expiration)
        {

        }

        public string AccountNumber { get; set; }
        public string Track { get; set; }
        public string AccountSecurityCode { get; set; }
        public string AccountNumberPrefix { get; set; }
        /// <summary>
        /// AccountNumberLength is a string here, while the encrypted validation request sends it as
        /// an int.
        /// </summary>
        public string AccountNumberLength { get; set; }
        public string CustomerAccount { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public TenderType TenderType { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public EntryMode EntryMode { get; set; }
        public bool GetTokensForAccountNumber { get; set; }
        public bool ValidateAccountSecurityCode { get; set; }
        public bool ValidateAccountAddress { get; set; }
    }
}
