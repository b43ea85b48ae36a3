/*
 * Builds the display state for one payment-method list cell: an icon path, up to three text lines,
 * a chevron flag and a spoken summary. The constructor first picks the icon by payment type. It
 * then fills the lines from the card details, or from the passed email for PayPal, with Apple Pay
 * overriding both. Every value is computed once at construction, and the setters raise change
 * notifications through SetProperty.
 */
using System;
using System.Text;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    /// <summary>
    /// List cell describing one payment method, with screen-reader text built once from the same
    /// lines.
    /// </summary>
    public class PaymentCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// method must not be null, since its PaymentMethodType is read first; email is only used
        /// for PayPal, so other types may omit it.
        /// </summary>
        public PaymentCellViewModel(PaymentMethod method,
                                    string email = null,
                                    bool chevronIsHidden = false)
        {
            SetPaymentInfo(method, email);

            // The chevron flag changes no text and is not part of the accessibility string.
            IsChevronHidden = chevronIsHidden;
            // Must run after SetPaymentInfo, since it reads the line texts already set.
            SetAccessibility();

        }

        private string _line1Text;
        public string Line1Text
        {
            get => _line1Text;
            set => SetProperty(ref _line1Text, value);
        }

        private string _line2Text;
        public string Line2Text
        {
            get => _line2Text;
            set => SetProperty(ref _line2Text, value);
        }

        private string _line3Text;
        public string Line3Text
        {
            get => _line3Text;
            set => SetProperty(ref _line3Text, value);
        }

        private string _imagePath;
        public string ImagePath
        {
            get => _imagePath;
            set => SetProperty(ref _imagePath, value);
        }

        /// <summary>
        /// Plain cards set this true, while PayPal and Apple Pay set it false, and SetAccessibility
        /// skips the expiry line when it is false.
        /// </summary>
        private bool _line3Visible;
        public bool Line3Visible
        {
            get => _line3Visible;
            set => SetProperty(ref _line3Visible, value);
        }

        private bool _isChevronHidden;
        public bool IsChevronHidden
        {
            get => _isChevronHidden;
            set => SetProperty(ref _isChevronHidden, value);
        }
        private string _paymentaccessibilityText;
        /// <summary>
        /// Set only from the constructor, so changing a line property afterwards leaves this text
        /// unchanged.
        /// </summary>
        public string PaymentAccessibilityText { get => _paymentaccessibilityText; set => SetProperty(ref _paymentaccessibilityText, value); }

        private void SetCardPaymentInfo(PaymentMethod method)
        {
            Line1Text = method.FullName;
            Line2Text = strings.ends_in + " " + method.Mask;
            Line3Visible = true;
            // Expiry shows as month/2-digit-year, e.g. "expires 07/26".
            Line3Text = strings.expires + " " + method.Expiration.ToString("MM/yy");

            // Apple Pay replaces the card texts and the icon chosen earlier, and hides the expiry
            // line.
            if (method.IsApplePay)
            {
                ImagePath = ImageStrings.ic_apple_pay;
                Line1Text = strings.apple_pay;
                // For Apple Pay the second line names the card brand instead of the masked number.
                Line2Text = method.PaymentMethodType.GetCardName();
                Line3Visible = false;
            }
        }

        private void SetPaypalPaymentInfo(string email)
        {
            Line1Text = strings.Paypal;
            Line2Text = email;
            Line3Visible = false;
        }

        private void SetPaymentInfo(PaymentMethod method, string email)
        {
            // This switch only chooses the icon, and every branch except PayPal falls through to
            // the card texts, which still replace the icon for Apple Pay.
            switch (method.PaymentMethodType)
            {
                case PaymentMethodType.AmericanExpress:
                    ImagePath = ImageStrings.ic_CC_AmEx_color;
                    break;
                case PaymentMethodType.VISA:
                    ImagePath = ImageStrings.ic_CC_Visa_color;
                    break;
                case PaymentMethodType.Discover:
                    ImagePath = ImageStrings.ic_CC_Discover_color;
                    break;
                case PaymentMethodType.MasterCard:
                    ImagePath = ImageStrings.ic_CC_Master_color;
                    break;
                case PaymentMethodType.paypal:
                    // PayPal returns early, so the card lines and expiry are never set for it.
                    SetPaypalPaymentInfo(email);
                    ImagePath = ImageStrings.ic_CC_PayPal_color;
                    return;
                case PaymentMethodType.SolvonixCreditCard:
                    ImagePath = ImageStrings.ic_SolvonixPay_color;
                    break;
                default:
                    break;
            }
            // Unknown types still get card texts, with no icon.
            SetCardPaymentInfo(method);
        }

        /// <summary>
        /// Each non-empty line is followed by a period with no space, e.g. lines "A", "B" and a
        /// visible "C" give "A.B.C., Double tap to Activate".
        /// </summary>
        private void SetAccessibility()
        {
            {
                StringBuilder stringBuilder = new StringBuilder();
                // Appending an empty string adds nothing, so the builder starts empty either way.
                stringBuilder.Append(string.Empty);
                if (!string.IsNullOrEmpty(Line1Text))
                {
                    stringBuilder.Append(Line1Text + ".");
                }
                if (!string.IsNullOrEmpty(Line2Text))
                {
                    stringBuilder.Append(Line2Text + ".");
                }
                // The hidden expiry line is left out, so Apple Pay and PayPal cells never speak
                // it.
                if (!string.IsNullOrEmpty(Line3Text) && Line3Visible)
                {
                    stringBuilder.Append(Line3Text + ".");
                }
                // The hint is always appended, so a cell with no text at all still yields ",
                // Double tap to Activate".
                stringBuilder.Append(", Double tap to Activate");

                PaymentAccessibilityText = stringBuilder.ToString();
            }
        }
    }
}
