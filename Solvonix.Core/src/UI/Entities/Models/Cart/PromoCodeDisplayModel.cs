using Solvonix.Core.Entities.Models.Shop.Cart;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
    /// <summary>
    /// One applied promo code row in the cart; employee and VitalCare discounts show as applied
    /// and cannot be removed.
    /// </summary>
    public class PromoCodeDisplayModel
    {
        public PromoCode PromoCode { get; set; }
        public string DisplayText { get; set; }
        public string DisplayTextMore { get; set; }
        public bool IsVitalCareDiscount { get; set; }
        public bool IsEmployeeOrVitalDiscount { get; set; }
        public string AccessibilityLabel { get; set; }
    }
}
