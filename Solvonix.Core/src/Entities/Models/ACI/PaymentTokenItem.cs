/*
 * Describes one saved payment token with its brand, Mask, expiration, holder name, AvsResponse and
 * CvvResponse strings, the initial transaction id and an Address.
 */
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Models.ACI
{
    public class PaymentTokenItem
    {
        public string Brand { get; set; }
        public string Token { get; set; }
        public string InitialTransactionId { get; set; }
        public string Mask { get; set; }
        public string FullName { get; set; }
        public string Expiration { get; set; }
        public string AvsResponse { get; set; }
        public string CvvResponse { get; set; }
        public Address Address { get; set; }
    }
}
