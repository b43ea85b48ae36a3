/*
 * Payment result detail strings: card token, acquirer response, extended description and
 * cardholder-initiated transaction id.
 */
namespace Solvonix.Core.Entities.Models.ACI
{
    public class ResultDetails
    {
        public string CardToken { get; set; }
        public string AcquirerResponse { get; set; }
        public string ExtendedDescription { get; set; }
        public string CardholderInitiatedTransactionID { get; set; }
    }
}
