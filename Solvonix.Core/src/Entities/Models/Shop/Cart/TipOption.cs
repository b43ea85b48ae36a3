/*
 * One tip choice: label, amount and a default-selection flag.
 */
namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class TipOption
    {
        public string Label { get; set; }
        public decimal Value { get; set; }
        public bool SelectByDefault { get; set; }
    }
}
