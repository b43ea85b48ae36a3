/*
 * Carries an order ID with a gift card account and PIN as input data.
 */
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Models.Shop.Payment
{
    public class GiftCardRequest
    {
        public string OrderId { get; set; }
        public string Account { get; set; }
        public string Pin { get; set; }
    }
}
