/*
 * Presents one saved payment method in a wallet list and builds its screen-reader description on
 * demand. Every settable property stores its value through SetProperty and then also raises a
 * change notification for AccessibilityText. AccessibilityText has no backing field, so bindings
 * re-read it and get text recomputed from the current values. The description lists the name, card
 * name, expiry, any uses of the card, its position in the list and an action hint.
 */
using System.Text;
using Solvonix.Core.Entities.Models.Shop.Payment;
using Xamarin.CommunityToolkit.ObjectModel;
using static Solvonix.Core.Entities.Extensions.ObjectExtensions;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models
{
   public class WalletItemDisplayModel : ObservableObject
    {
        private string _cardId;
        private string _fullName;
        private string _cardName;
        private string _expiration;
        private bool _isDefaultPayment;
        private int _currentItemIndex;
        private int _totalListItems;
        private bool _isRepeatDelivery;
        private bool _isVitalCarePayment;
        private PaymentMethod _paymentMethodInfo;

        public string CardId
        {
            get => _cardId;
            set
            {
                SetProperty(ref _cardId, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public string FullName
        {
            get => _fullName;
            set
            {
                SetProperty(ref _fullName, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public string CardName
        {
            get => _cardName;
            set
            {
                SetProperty(ref _cardName, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public string Expiration
        {
            get => _expiration;
            set
            {
                SetProperty(ref _expiration, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public bool IsDefaultPayment
        {
            get => _isDefaultPayment;
            set
            {
                SetProperty(ref _isDefaultPayment, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public bool IsRepeatDelivery
        {
            get => _isRepeatDelivery;
            set
            {
                SetProperty(ref _isRepeatDelivery, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public bool IsVitalCarePayment
        {
            get => _isVitalCarePayment;
            set
            {
                SetProperty(ref _isVitalCarePayment, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public int CurrentItemIndex
        {
            get => _currentItemIndex;
            set
            {
                SetProperty(ref _currentItemIndex, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public int TotalListItems
        {
            get => _totalListItems;
            set
            {
                SetProperty(ref _totalListItems, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public PaymentMethod PaymentMethodInfo
        {
            get => _paymentMethodInfo;
            set
            {
                SetProperty(ref _paymentMethodInfo, value);
                OnPropertyChanged(nameof(AccessibilityText));
            }
        }

        public string AccessibilityText
        {
            get => SetContentDescription();
        }

        /// <summary>
        /// These three raise no change notification, so changing them after binding does not update
        /// the view.
        /// </summary>
        public string CellAutomationId { get; set; }

        public string ErrorText { get; set; }

        public bool IsUsedForLabelVisible { get; set; }

        /// <summary>
        /// Each part is added with AppendLine, so parts are separated by a line break as well as by
        /// their leading comma. Example: FullName "A B", CardName "Card", no Expiration, only
        /// IsDefaultPayment set, index 1 of 3 gives the lines "A B", ", Card", ", " + UsedForText,
        /// ", " + DefaultPaymentText, ",1 " + OutOfText + " 3 " + ListItemsText, and the action
        /// hint.
        /// </summary>
        private string SetContentDescription()
        {
            var builder = new StringBuilder();

            if (FullName.IsAssigned())
                builder.AppendLine($"{ FullName }");

            if (CardName.IsAssigned())
                builder.AppendLine($", { CardName }");

            // The Expiration string only decides whether this part appears. The date spoken is
            // PaymentMethodInfo.Expiration formatted with "Y", so PaymentMethodInfo must be set
            // whenever Expiration is assigned.
            if (Expiration.IsAssigned())
                builder.AppendLine($", {ExpirationDateText} {PaymentMethodInfo.Expiration:Y}");

            // The "used for" heading appears once if any of the three flags is set. It is followed
            // by one entry per set flag, in fixed order: default, vital care, repeat delivery.
            if (IsDefaultPayment || IsVitalCarePayment || IsRepeatDelivery)
                builder.AppendLine($", { UsedForText }");

            if (IsDefaultPayment)
                builder.AppendLine($", {DefaultPaymentText}");

            if (IsVitalCarePayment)
                builder.AppendLine($", {VitalCareText}");

            if (IsRepeatDelivery)
                builder.AppendLine($", {RepeatDeliveryDisplayText}");

            // The position and the action hint are appended every time, even when every earlier
            // part is skipped. CurrentItemIndex is used exactly as stored.
            builder.AppendLine($",{ CurrentItemIndex } {OutOfText} {TotalListItems} {ListItemsText}");

            builder.AppendLine($", { ButtonActionAccessibilityText }");

            return builder.ToString();
        }      
    }
}
