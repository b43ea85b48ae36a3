namespace Solvonix.Core.UI.Entities.Models.Cart
{
    /// <summary>
    /// One gift card applied at checkout: the line shown for it and the id its remove tap sends.
    /// </summary>
    public class AppliedGiftCardInfoDisplayModel
    {
        public string Id { get; set; }
        public string AppliedGiftCardInfoText { get; set; }
    }
}
