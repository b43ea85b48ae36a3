/*
 * Builds the payment cell of an order detail screen from either an order's payment method or a
 * gift card. The order constructor splits into an Apple Pay path and a card-or-PayPal path and
 * fills the holder, mask, expiry and total strings. It then turns a lowercase hint into an icon
 * name through GetPaymentImageName. The gift card constructor sets only type, holder, mask and
 * amount, so its image name, hint and expiry stay null.
 */
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OrderDetailCardInfoViewModel : BaseCellViewModel
    {
        private PaymentMethodType _paymentType;
        private string _cardMask;
        private string _cardHolderName;
        private string _orderTotal;
        private string _expiration;
        private bool _isApplePay;
        private string _paymentMethodImageName;
        private string _paymentImageHint;

        #region Public Properties
        public PaymentMethodType PaymentType
        {
            get { return _paymentType; }
            set { this.SetProperty(ref _paymentType, value); }
        }

        public string CardMask
        {
            get { return _cardMask; }
            set { this.SetProperty(ref _cardMask, value); }
        }

        public string CardHolderName
        {
            get { return _cardHolderName; }
            set { this.SetProperty(ref _cardHolderName, value); }
        }

        public string OrderTotal
        {
            get { return _orderTotal; }
            set { this.SetProperty(ref _orderTotal, value); }
        }

        public string Expiration
        {
            get { return _expiration; }
            set { this.SetProperty(ref _expiration, value); }
        }

        public bool IsApplePay
        {
            get { return _isApplePay; }
            set { this.SetProperty(ref _isApplePay, value); }
        }

        public string PaymentMethodImageName
        {
            get { return _paymentMethodImageName; }
            set { this.SetProperty(ref _paymentMethodImageName, value); }
        }

        public string PaymentImageHint
        {
            get { return _paymentImageHint; }
            set { this.SetProperty(ref _paymentImageHint, value); }
        }

        #endregion

        public OrderDetailCardInfoViewModel(OrderDetail order)
        {
            IsApplePay = order.PaymentMethod.IsApplePay;
            PaymentType = order.PaymentMethod.PaymentMethodType;
            // PayPal is detected from the payment type, and this flag decides below whether the
            // holder, mask and expiry come from card fields or PayPal ones.
            bool isPaypal = order.PaymentMethod.PaymentMethodType == PaymentMethodType.paypal;
            OrderTotal = order.OrderSummary.Total.AsUSDollars();

            // Apple Pay is tested first, so an Apple Pay payment takes this branch whatever its
            // PaymentMethodType is.
            if (IsApplePay)
            {
                CardHolderName = strings.apple_pay;
                CardMask = order.PaymentMethod.PaymentMethodType.GetCardName(null, null);
                Expiration = null;
                PaymentImageHint = strings.apple_pay;
                // Here the hint is the lowered localized Apple Pay label rather than an enum name,
                // so it can only match through the substring tests near the end of
                // GetPaymentImageName.
                PaymentMethodImageName = GetPaymentImageName(PaymentImageHint.ToLower());
            }
            else
            {
                CardHolderName = isPaypal ? strings.Paypal : order.PaymentMethod.FullName;
                // A card's expiry is the localized "expires" word followed by a two-digit month
                // and year; PayPal shows no expiry.
                Expiration = isPaypal ? null : $"{strings.expires} {order.PaymentMethod.Expiration:MM/yy}";
                CardMask = isPaypal ? order.PaymentMethod.PayPalEmail : $"{strings.ends_in} {order.PaymentMethod.Mask}";
                // The hint is the enum name in lowercase, e.g. PaymentMethodType.VISA becomes
                // "visa", which GetPaymentImageName compares against the same lowercased enum
                // names.
                PaymentImageHint = order.PaymentMethod.PaymentMethodType.ToString().ToLower();

                PaymentMethodImageName = GetPaymentImageName(PaymentImageHint);
            }
        }

        public OrderDetailCardInfoViewModel(GiftCard giftcard)
        {
            PaymentType = PaymentMethodType.GiftCard;

            // Display
            CardHolderName = strings.Gift_Card;
            CardMask = $"{strings.ends_in} {giftcard.MaskedCardNumber}";
            // OrderTotal here holds the amount charged to this gift card, not the order's total.
            OrderTotal = giftcard.Amount.AsUSDollars();
        }

        /// <summary>
        /// Maps a lowercase hint to an icon name. Exact comparisons against each lowercased enum
        /// name come first, then substring tests for "solvonix" and "apple". The first match wins,
        /// and a hint that matches none returns null.
        /// </summary>
        private string GetPaymentImageName(string paymentHint)
        {
            string paymentMethodImageName = null;

            if (paymentHint == PaymentMethodType.VISA.ToString().ToLower())
            {
                paymentMethodImageName = ImageStrings.ic_CC_Visa_color;
            }
            else if (paymentHint == PaymentMethodType.MasterCard.ToString().ToLower())
            {
                paymentMethodImageName = ImageStrings.ic_CC_Master_color;
            }
            else if (paymentHint == PaymentMethodType.AmericanExpress.ToString().ToLower())
            {
                paymentMethodImageName = ImageStrings.ic_CC_AmEx_color;
            }
            else if (paymentHint == PaymentMethodType.Discover.ToString().ToLower())
            {
                paymentMethodImageName = ImageStrings.ic_CC_Discover_color;
            }
            else if (paymentHint == PaymentMethodType.GiftCard.ToString().ToLower())
            {
                paymentMethodImageName = ImageStrings.ic_GiftCard_color;
            }
            else if (paymentHint == PaymentMethodType.paypal.ToString().ToLower())
            {
                paymentMethodImageName = ImageStrings.ic_CC_PayPal_color;
            }
            else if (paymentHint.Contains("solvonix"))
            {
                paymentMethodImageName = ImageStrings.ic_SolvonixPay_color;
            }
            else if (paymentHint.Contains("apple"))
            {
                paymentMethodImageName = ImageStrings.ic_apple_pay;
            }

            return paymentMethodImageName;
        }
    }
}
