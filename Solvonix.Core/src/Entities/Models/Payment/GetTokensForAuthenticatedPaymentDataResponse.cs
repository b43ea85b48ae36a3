/*
 * Result of exchanging authenticated payment data for tokens. It carries the card's type,
 * expiration and last four digits, the issued token list, approval status, response and result
 * codes and messages, and result details; it performs no logic of its own.
 */
using Solvonix.Core.Entities.Models.ACI;
using Solvonix.Core.Entities.Models.Shop.Payment;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Payment
{
    public class GetTokensForAuthenticatedPaymentDataResponse
    {
        public string ExpirationDate { get; set; }
        public CardType CardType { get; set; }
        public List<PaymentToken> Tokens { get; set; }
        public string AccountNumberLastFour { get; set; }
        public bool IsApproved { get; set; }
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string Id { get; set; }
        public ResultDetails ResultDetails { get; set; }
        public string AvsRespCode { get; set; }
        public string ResultCode { get; set; }
    }
}
