/*
 * Presents one saved payment method in a wallet list and builds a screen-reader label for it. The
 * constructor fills the name, card label and expiration differently for Apple Pay, for PayPal and
 * for other cards. It also wraps the card in a PaymentMethodParameter for navigation to
 * PaymentMethodDetailViewModel, then tries to build the accessibility text. That text includes the
 * cell's position in the list, so it is rebuilt whenever CurrentItemIndex or TotalListItems is
 * assigned. It stays null until TotalListItems is set to a non-zero value.
 */
using System;
using System.Text;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CardCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        #region Private
        string _fullName;
        string _cardName;
        string _expiration;
        bool _isDefaultPayment;
        bool _isRepeatDelivery;
        bool _isChevronVisible;
        bool _isApplePay;
        int _currentItemIndex;
        int _totalListItems;
        string _accessibilityText;
        #endregion

        /// <summary>
        /// This is separate from the entry point passed to the constructor, which goes only into
        /// ParameterValue; assigning it later does not change that parameter.
        /// </summary>
        public WalletEntryPoint EntryPoint { get; set; }

        #region Public
        public string FullName
        {
            get { return _fullName; }
            set { SetProperty(ref _fullName, value); }
        }

        public string CardName
        {
            get { return _cardName; }
            set { SetProperty(ref _cardName, value); }
        }

        public string Expiration
        {
            get { return _expiration; }
            set { SetProperty(ref _expiration, value); }
        }

        public bool IsDefaultPayment
        {
            get { return _isDefaultPayment; }
            set { SetProperty(ref _isDefaultPayment, value); }
        }

        public bool IsRepeatDelivery
        {
            get { return _isRepeatDelivery; }
            set { SetProperty(ref _isRepeatDelivery, value); }
        }

        public bool IsChevronVisible
        {
            get { return _isChevronVisible; }
            set { SetProperty(ref _isChevronVisible, value); }
        }

        public bool IsApplePay
        {
            get { return _isApplePay; }
            set { SetProperty(ref _isApplePay, value); }
        }

        public bool ShouldNavigate => true;
        public System.Type ViewModelDestination => typeof(PaymentMethodDetailViewModel);
        public object ParameterValue { get; private set; }
        public string TrackingTag => null;
        #endregion  

        /// <summary>
        /// Assigning this re-runs UpdateAccessibilityText, which does nothing while TotalListItems
        /// is still 0.
        /// </summary>
        public int CurrentItemIndex
        {
            get { return _currentItemIndex; }
            set 
            {
                SetProperty(ref _currentItemIndex, value);
                UpdateAccessibilityText();
            }
        }

        public int TotalListItems
        {
            get { return _totalListItems; }
            set 
            {
                SetProperty(ref _totalListItems, value);
                UpdateAccessibilityText();
            }
        }

        public string AccessibilityText
        {
            get { return _accessibilityText; }
            set { SetProperty(ref _accessibilityText, value); }
        }

        /// <summary>
        /// Builds the label with one AppendLine per part, so each part ends in a line break and
        /// every later part begins with a comma. For index 2 of 5 items the last line reads ",2 out
        /// of 5 list items, Button". With a zero total the method returns and leaves the existing
        /// text as it was.
        /// </summary>
        void UpdateAccessibilityText()
        {
            if (TotalListItems != 0)
            {
                var cellText = new StringBuilder();
                if (!String.IsNullOrEmpty(FullName))
                {
                    cellText.AppendLine($"{FullName}");
                }
                if (!string.IsNullOrEmpty(CardName))
                {
                    cellText.AppendLine($", {CardName}");
                }
                // Apple Pay cards have a null expiration but still get this part, which reads ",
                // Expiration date: " with nothing after it. PayPal's empty expiration skips this
                // part.
                if (!String.IsNullOrEmpty(Expiration) || IsApplePay)
                {
                    cellText.AppendLine($", Expiration date: {Expiration}");
                }
                if(IsDefaultPayment)
                {
                    cellText.AppendLine($", Default payment");
                }
                cellText.AppendLine($",{CurrentItemIndex} out of {TotalListItems} list items, Button");
                AccessibilityText = cellText.ToString();
            }
        }

        public CardCellViewModel(PaymentMethod card, WalletListType walletListType, WalletEntryPoint entryPoint)
        {
            // Navigation to PaymentMethodDetailViewModel receives this wrapper rather than the raw
            // PaymentMethod.
            ParameterValue = new PaymentMethodParameter(card) { EntryPoint = entryPoint };
            IsApplePay = card.IsApplePay;

            if (IsApplePay)
            {
                FullName = Solvonix.Core.Resources.Localization.strings.apple_pay;
                CardName = card.PaymentMethodType.GetCardName(null);
                Expiration = null;
            }
            else
            {
                FullName = card.FullName;
                CardName = card.PaymentMethodType.GetCardName(null,card.Mask) ?? "";

                // PayPal gets an empty expiration; other cards show "Exp: " followed by a
                // two-digit month and a two-digit year.
                Expiration = card.PaymentMethodType == PaymentMethodType.paypal ? string.Empty : "Exp: " + card.Expiration.ToString("MM/yy");
            }

            IsDefaultPayment = card.IsDefaultPayment;
            IsRepeatDelivery = card.IsRepeatDeliveryActive;
            IsChevronVisible = walletListType == WalletListType.Edit;
            // This runs after every field is set, but TotalListItems is still 0, so
            // AccessibilityText stays null until the list assigns TotalListItems.
            UpdateAccessibilityText();
        }
    }
}
