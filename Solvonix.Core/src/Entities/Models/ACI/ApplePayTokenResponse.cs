/*
 * Data shapes for a tokenized payment response, where the top-level type nests result,
 * result-detail, card and billing objects next to its id, brand and type strings.
 */
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Models.ACI
{
    public class ApplePayTokenBilling
    {
        public string Postcode { get; set; }
    }

    public class ApplePayTokenResponse
    {
        public string Id { get; set; }
        public string PaymentBrand { get; set; }
        public string PaymentType { get; set; }
        /// <summary>
        /// Result carries the outcome description and code, while ResultDetails carries the card
        /// token and acquirer reply.
        /// </summary>
        public ApplePayTokenResults Result { get; set; }
        public ResultDetails ResultDetails { get; set; }
        public ApplePayTokenCard Card { get; set; }
        public ApplePayTokenBilling Billing { get; set; }
    }

    public class ApplePayTokenResults
    {
        public string Description { get; set; }
        public string AvsResponse { get; set; }
        public string Code { get; set; }
    }
}
