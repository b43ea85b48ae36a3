/*
 * Wraps an applied PromoCode for display, taking the title-cased text, the employee-discount flag
 * and a spoken label from it once at construction.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class PromoCodeCellViewModel : BaseCellViewModel
    {
        public PromoCode PromoCode { get; private set; }

        public string DisplayTextAccessibilityId => "Promo Code";

        string _displayText;
        public string DisplayText
        {
            get => _displayText;
            set => this.SetProperty(ref _displayText, value);
        }

        bool _isEmployeeDiscount;
        public bool IsEmployeeDiscount
        {
            get => _isEmployeeDiscount;
            set => SetProperty(ref _isEmployeeDiscount, value);
        }

        string _accessibilityLabel;
        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        public PromoCodeCellViewModel(PromoCode promoCode)
        {
            PromoCode = promoCode;
            // promoCode must not be null, because its DisplayText is read here.
            DisplayText = promoCode.DisplayText.ToTitleCase();
            IsEmployeeDiscount = promoCode.EmployeeDiscount;

            // Built from the already title-cased text. For example, "Applied promotion code. Free
            // Shipping." is what a screen reader hears.
            AccessibilityLabel = "Applied promotion code. " + DisplayText + ".";
        }
    }
}
