/*
 * Applied promo code with amount and display or discount flags.
 */
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Essentials;

namespace Solvonix.Core.Entities.Models.Shop.Cart
{
    public class PromoCode
    {
        private string _displayText;
        /// <summary>
        /// Falls back to Code when the stored text is null, whitespace or exactly "??"; for example
        /// stored "??" with Code "SAVE10" displays "SAVE10".
        /// </summary>
        public string DisplayText { get => !string.IsNullOrWhiteSpace(_displayText) && _displayText != "??" ? _displayText : Code; set => _displayText = value; }
        public string Code { get; set; }
        public decimal Amount { get; set; }
        public bool EmployeeDiscount { get; set; }
        public bool DisplayInCart { get; set; }
        public bool VitalCareDiscount { get; set; }
        public bool UnifiedMembershipBranding { get; set; }
    }
}
