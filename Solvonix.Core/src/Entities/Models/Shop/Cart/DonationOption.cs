/*
 * One selectable donation choice: display name, SKU, amount held as a string, and a default flag.
 */
namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class DonationOption
    {
        public string Name { get; set; }
        public string Sku { get; set; }
        public string Amount { get; set; }
        public bool IsDefault { get; set; }
    }
}
