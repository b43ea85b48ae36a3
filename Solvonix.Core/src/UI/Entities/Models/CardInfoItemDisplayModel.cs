namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// A payment card (or PayPal) as its row shows it: holder, masked number, expiry, card image
    /// and the amount charged to it.
    /// </summary>
    public class CardInfoItemDisplayModel
    {
        public string CardHolderName { get; set; }
        public string CardMask { get; set; }
        public string Expiration { get; set; }
        public bool IsCardImageVisible { get; set; }
        public string ImageUrl { get; set; }
        public string Total { get; set; }
    }
}
