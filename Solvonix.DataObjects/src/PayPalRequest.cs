/*
 * Request data holding Token, PayerID and OrderId strings.
 */
namespace Solvonix.DataObjects
{
    public class PayPalRequest
    {
        public string Token { get; set; }
        public string PayerID { get; set; }
        public string OrderId { get; set; }
    }
}
