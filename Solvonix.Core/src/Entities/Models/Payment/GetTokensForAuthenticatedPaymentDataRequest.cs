/*
 * Request that wraps authenticated payment details; its base class requires an expiration, which
 * is stored as UTC when the request is created.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Payment;

namespace Solvonix.Core.Entities.Models.Payment
{
    public class GetTokensForAuthenticatedPaymentDataRequest : BaseWebEPSRequest
    {
        public GetTokensForAuthenticatedPaymentDataRequest(System.DateTime expiration) : base(expiration)
        {
        }

        [JsonProperty("AuthenticatedPaymentDetails")]
        public AuthenticatedPaymentDetails AuthenticatedPaymentDetails { get; set; }
    }
}
