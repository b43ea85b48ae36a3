/*
 * Backs the checkout cell where the shopper pays by card, PayPal or Apple Pay, and shows details
 * of the payment method already on the cart. Selection state is held in PayWithCardSelected,
 * PayWithPayPalSelected and IsApplePayInfoVisible. Setting either of the first two to true clears
 * the other, recomputes which sub-panels are visible, rewrites the radio-button accessibility text
 * and announces the change. The commands wrap caller-supplied callbacks for the wallet, add-card
 * and PayPal flows, plus selection handlers that also raise a view interaction request and publish
 * an ApplePayVisiblityMessage. The constructor must store the cart and login flag before it sets
 * the selections, because those setters read them.
 */
using System;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using MvvmCross.Commands;
using MvvmCross;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class CheckoutPaymentCellViewModel : BaseCellViewModel
	{
		/// <summary>
		/// HasCardPayment and HasPayPalPayment dereference this field, so it must be non-null
		/// before any selection setter runs.
		/// </summary>
		private Cart _cart;
		private bool _isUserLoggedIn;
        /// <summary>
        /// The commands read these callbacks only when executed, so the constructor can store them
        /// after the selections are set.
        /// </summary>
        private readonly Func<Task> _showAddCard;
        private readonly Func<Task> _showWallet;
		private readonly Func<bool, Task> _payWithPayPal;
		private bool _payPalEnabled;

		private IMvxCommand _addNewCardCommand;
		private IMvxCommand _showWalletCommand;
		private IMvxCommand _selectPayWithCardCommand;
        private IMvxCommand _payPalCommand;
        private IMvxCommand _payWithPayPalCommand;
		private IMvxCommand _selectApplePayCommand;
		private IMvxCommand _changePayPalAccountCommand;

		private bool _pauWithCardSelected;
        private bool _PaymentCardChanged;
        private bool _payWithPayPalSelected;

        private string _selectedCardImageString;

        private string _CreditCardBrand;
        private string _cardholderName;
        private string _cardLabel;
        private string _expiration;
        private string _payPalAccountName;

        private bool _cardInfoVisible;
        private bool _signedInAddCardVisible;
        private bool _addFromWalletVisible;
        private bool _payWithPayPalVisible;
        private bool _payPalInfoVisible;

		private bool _isApplePayInfoVisible;
		private bool _isApplePayFeatureFlagEnabled;

        private string _PayPalRadioBtnAccessibilityText;
		private string _CreditCardRadioBtnAccessibilityText;

		/// <summary>
		/// Fixed identifier strings for the view to bind; none of them changes.
		/// </summary>
		public string UniqueId_ContainerName => "checkout_payment_container";

		public string UniqueId_PayWithCreditCardView => "pay_with_credit_card";

		public string UniqueId_PayWithPayPalView => "pay_with_pay_pal";

		public string UniqueId_PayWithPayPalButton => "Payment Checkout With PayPal Button";

		public bool PayPalEnabled
		{
			get => _payPalEnabled;
			set => SetProperty(ref _payPalEnabled, value);
		}

		/// <summary>
		/// Each command is created on first access and cached in its field. ShowWalletCommand
		/// checks CanShowWallet; PayWithPayPalCommand and ChangePayPalAccountCommand check
		/// PayPalEnabled.
		/// </summary>
		public IMvxCommand AddNewCardCommand => _addNewCardCommand ??
		                                        (_addNewCardCommand =
			                                        new MvxAsyncCommand(DoAddNewCard));

		public IMvxCommand ShowWalletCommand => _showWalletCommand ??
		                                        (_showWalletCommand =
			                                        new MvxAsyncCommand(DoShowWallet, CanShowWallet));

		public IMvxCommand SelectPayWithCardCommand => _selectPayWithCardCommand ??
		                                               (_selectPayWithCardCommand =
			                                               new MvxCommand(DoSelectPayWithCard));

		public IMvxCommand SelectPayPalCommand => _payPalCommand ??
		                                                  (_payPalCommand =
			                                                  new MvxCommand(DoSelectPayPal));

        public IMvxCommand PayWithPayPalCommand => _payWithPayPalCommand ??
		                                                       (_payWithPayPalCommand =
			                                                       new MvxAsyncCommand(DoPayWithPayPal, () => PayPalEnabled));

		public IMvxCommand SelectApplePayCommand => _selectApplePayCommand ?? (_selectApplePayCommand = new MvxCommand(OnApplePayCellSelected));
		public IMvxCommand ChangePayPalAccountCommand => _changePayPalAccountCommand ?? (_changePayPalAccountCommand = new MvxAsyncCommand(DoChangePayPalAccount, () => PayPalEnabled));

		/// <summary>
		/// Supplied by the caller and stored as given; this class never executes it.
		/// </summary>
		public IMvxCommand PayWithApplePayCommand { get; private set; }

		/// <summary>
		/// The setter's side effects run on every assignment, even when the value is unchanged:
		/// visibility is recomputed, the accessibility text is rebuilt, and a true value is
		/// announced again.
		/// </summary>
		public bool PayWithCardSelected
		{
			get => _pauWithCardSelected;
			set
			{
                SetProperty(ref _pauWithCardSelected, value);
                UpdateCardButtonsVisibility();
                // Example: true gives "Checked, pay with credit card option, " with nothing after
                // the last comma; false appends "Double tap to select".
                CreditCardRadioBtnAccessibilityText = (value ? @"Checked" : @"UnChecked") + ", pay with credit card option, " + ((value == true) ? "":"Double tap to select");

				if (value)
				{
					AnnounanceAccessibilityText("Checked, pay with credit card option");
				}
				
                // Setting the card to true clears PayPal, and setting it to false leaves PayPal
                // alone. PayPal's setter touches this one only when it goes true, so the two
                // setters never call each other in a loop.
                if (value)
                    PayWithPayPalSelected = !value;
			}
		}
        /// <summary>
        /// This method is async void, so callers continue at once. A positive delay, in
        /// milliseconds, waits before the platform service speaks; the service is resolved from the
        /// IoC container on each call.
        /// </summary>
        private async void AnnounanceAccessibilityText(string text, int timeDelay = 0)
        {
            if (timeDelay > 0)
                await Task.Delay(timeDelay);

            var _platformService = Mvx.IoCProvider.Resolve<IPlatformService>();
            _platformService.AccessibilityAnnouncement(text);
        }
		/// <summary>
		/// Raises a change notification on every assignment, even when the value is the same.
		/// </summary>
		public bool PaymentCardChanged
		{
			get => _PaymentCardChanged;
			set
			{
				_PaymentCardChanged = value;
				RaisePropertyChanged(() => PaymentCardChanged);
			}
		}
        public bool PayWithPayPalSelected
        {
			get => _payWithPayPalSelected;
			set
			{
                SetProperty(ref _payWithPayPalSelected, value);
                UpdatePayPalViewVisibility();
                PayPalRadioBtnAccessibilityText = (value ? @"Checked" : @"UnChecked") + ", pay with paypal option, " + (value ? "" : "Double tap to select");
                
				if (value)
                {
                    // The PayPal announcement waits 500 ms; the card announcement does not wait.
                    AnnounanceAccessibilityText("Checked, pay with paypal option", 500);
                }

				if (value)
					PayWithCardSelected = false;
				
                // CanShowWallet reads PayWithCardSelected. Selecting a card reaches this line
                // through the card setter after the card field is already stored, so the wallet
                // command sees the new state.
                ShowWalletCommand.RaiseCanExecuteChanged();
			}
        }

        public string SelectedCardImageString
		{
			get => _selectedCardImageString;
			set => SetProperty(ref _selectedCardImageString, value);
		}

        public string CreditCardBrand
		{
			get => _CreditCardBrand;
			set => SetProperty(ref _CreditCardBrand, value);
		}
        public string CardholderName
		{
			get => _cardholderName;
			set => SetProperty(ref _cardholderName, value);
		}

        public string CardLabel
		{
			get => _cardLabel;
			set => SetProperty(ref _cardLabel, value);
		}

        public string Expiration
		{
			get => _expiration;
			set => SetProperty(ref _expiration, value);
		}

        public string PayPalAccountName
        {
            get => _payPalAccountName;
            set => SetProperty(ref _payPalAccountName, value);
        }

		public bool CardInfoVisible
		{
			get => _cardInfoVisible;
			set => SetProperty(ref _cardInfoVisible, value);
		}

		public bool SignedInAddCardVisible
		{
			get => _signedInAddCardVisible;
			set => SetProperty(ref _signedInAddCardVisible, value);
		}

		public bool AddFromWalletVisible
		{
			get => _addFromWalletVisible;
			set => SetProperty(ref _addFromWalletVisible, value);
		}

        public bool PayWithPayPalVisible
        {
			get => _payWithPayPalVisible;
			set => SetProperty(ref _payWithPayPalVisible, value);
        }

        public bool PayPalInfoVisible
        {
			get => _payPalInfoVisible;
			set => SetProperty(ref _payPalInfoVisible, value);
        }

		public bool IsApplePayInfoVisible
		{
			get => _isApplePayInfoVisible;
			set => SetProperty(ref _isApplePayInfoVisible, value);
		}

		public bool IsApplePayFeatureFlagEnabled
		{
			get => _isApplePayFeatureFlagEnabled;
			set => SetProperty(ref _isApplePayFeatureFlagEnabled, value);
		}

        public string PayPalRadioBtnAccessibilityText
        {
            get => _PayPalRadioBtnAccessibilityText;
            set => SetProperty(ref _PayPalRadioBtnAccessibilityText, value);
        }
		public string CreditCardRadioBtnAccessibilityText
		{
			get => _CreditCardRadioBtnAccessibilityText;
			set => SetProperty(ref _CreditCardRadioBtnAccessibilityText, value);
		}

        /// <summary>
        /// Example: for a cart whose payment type is paypal, the card is not selected and PayPal
        /// is. PayPalInfoVisible becomes true and PayWithPayPalVisible false.
        /// </summary>
        public CheckoutPaymentCellViewModel(Cart cart, 
			bool isUserLoggedIn,
			bool isApplePay,
			bool isApplePayFeatureFlagEnabled,
			Func<bool, Task> payWithPayPal,
			Func<Task> showWallet,
            Func<Task> showAddCard,
			IMvxCommand payWithApplePay)
		{
			// Stored first, because the selection setters below call HasCardPayment and read
			// _isUserLoggedIn.
			_cart = cart;
            _isUserLoggedIn = isUserLoggedIn;
			IsApplePayFeatureFlagEnabled = isApplePayFeatureFlagEnabled;

            PayWithCardSelected = HasCardPayment();
			// The card check takes priority over PayPal, although the two Has checks can never
			// both be true. A cart with no payment method leaves both unselected and every panel
			// hidden.
			PayWithPayPalSelected = !PayWithCardSelected && HasPayPalPayment();
            PayPalEnabled = true;
			PayWithApplePayCommand = payWithApplePay;

			SetCardImage();
            SetPaymentInfo();
            _payWithPayPal = payWithPayPal;
            _showWallet = showWallet;
            _showAddCard = showAddCard;
            // Runs last, so starting on Apple Pay clears the selections made above.
            if (isApplePay)
			{
				OnApplePayCellSelected();
			}

		}
		/// <summary>
		/// Clears both selections and publishes the message with true. The card and PayPal handlers
		/// publish false.
		/// </summary>
		private void OnApplePayCellSelected()
		{
			IsApplePayInfoVisible = true;
            PayWithPayPalSelected = false;
			PayWithCardSelected = false;

			_messenger.Publish(new ApplePayVisiblityMessage(this,true));
		}

        /// <summary>
        /// After this, PayWithPayPalCommand and ChangePayPalAccountCommand report that they cannot
        /// execute. The PayPal flow starts with true, and the method returns a null Task if no
        /// callback was given. Inside this class, only the constructor sets PayPalEnabled to true.
        /// </summary>
        private Task DoChangePayPalAccount()
        {
            PayPalEnabled = false;
            return _payWithPayPal?.Invoke(true);
        }

		private void DoSelectPayPal()
		{
            IsApplePayInfoVisible = false;
            PayWithPayPalSelected = true;
            // Selecting PayPal has already cleared the card, so this line only re-runs the card
            // setter's side effects.
            PayWithCardSelected = false;
			PaymentCardChanged = true;
			RaiseViewInteractionRequest(this);
			_messenger.Publish(new ApplePayVisiblityMessage(this, false));
		}

        /// <summary>
        /// A tap on an already-selected card opens add-card when the user is logged out, or the
        /// wallet when logged in, and returns without publishing. Example: a logged-in user with no
        /// saved card taps once and sees only the add options; a second tap opens the wallet.
        /// </summary>
        private void DoSelectPayWithCard()
        {
            if (PayWithCardSelected)
            {
                if (!_isUserLoggedIn)
                {
                    AddNewCardCommand.Execute();
                    return;
                }

                ShowWalletCommand.Execute();
                return;
            }

			PayWithCardSelected = true;
            // On the first tap the wallet opens only if the cart already holds a card payment.
            if (HasCardPayment())
            {
                ShowWalletCommand.Execute();
            }

			PaymentCardChanged = true;
            IsApplePayInfoVisible = false;

			RaiseViewInteractionRequest(this);
            _messenger.Publish(new ApplePayVisiblityMessage(this, false));
        }

        /// <summary>
        /// With a card selected, CardInfoVisible and SignedInAddCardVisible are opposites driven by
        /// HasCardPayment, and AddFromWalletVisible also needs a logged-in user. Otherwise all
        /// three are hidden.
        /// </summary>
        private void UpdateCardButtonsVisibility()
		{
			if(PayWithCardSelected)
			{
				CardInfoVisible = HasCardPayment();
				SignedInAddCardVisible = !HasCardPayment();
				AddFromWalletVisible = !HasCardPayment() && _isUserLoggedIn;
			}
			else
			{
				CardInfoVisible = false;
				SignedInAddCardVisible = false;
				AddFromWalletVisible = false;
			}
			RaiseViewInteractionRequest(this);
		}
        /// <summary>
        /// With PayPal selected, exactly one of the two PayPal views shows: the account info if the
        /// cart already pays by PayPal, otherwise the pay-with-PayPal view.
        /// </summary>
        private void UpdatePayPalViewVisibility()
        {
            if (PayWithPayPalSelected)
            {
				PayPalInfoVisible = HasPayPalPayment();
				PayWithPayPalVisible = !PayPalInfoVisible;
            }
            else
            {
				PayPalInfoVisible = false;
                PayWithPayPalVisible = false;
            }
            RaiseViewInteractionRequest(this);
        }
		private void SetPaymentInfo()
		{
			if (HasCardPayment())
			{
				CardholderName = _cart.PaymentMethod?.FullName;
				// Keeps the last four characters of the token's account; for a 16-character
				// account the substring starts at index 12.
				CardLabel = Core.Resources.Localization.strings.ends_in + " " + _cart.PaymentMethod?.Token?.Account?.Substring((_cart.PaymentMethod.Token.Account.Length - 4));
				// Written as a two-digit month, a slash and a two-digit year.
				Expiration = Core.Resources.Localization.strings.expires + " " + _cart.PaymentMethod.Expiration.ToString("MM/yy");
			}

			if (HasPayPalPayment())
			{
				PayPalAccountName = _cart.PaymentMethod.PayPalEmail;
			}
		}

		/// <summary>
		/// Maps the card type to an icon and a brand label; the three Solvonix types share one. For
		/// any other type both properties are left untouched.
		/// </summary>
		private void SetCardImage()
		{
			if (!HasCardPayment()) return;

			switch (_cart.PaymentMethod.PaymentMethodType)
			{
				case PaymentMethodType.AmericanExpress:
					SelectedCardImageString = ImageStrings.ic_CC_AmEx_color;
					CreditCardBrand = "American Express";
					break;
				case PaymentMethodType.VISA:
					SelectedCardImageString = ImageStrings.ic_CC_Visa_color;
					CreditCardBrand = "VISA";
					break;
				case PaymentMethodType.Discover:
					SelectedCardImageString = ImageStrings.ic_CC_Discover_color;
					CreditCardBrand = "Discover";
					break;
				case PaymentMethodType.MasterCard:
					SelectedCardImageString = ImageStrings.ic_CC_Master_color;
					CreditCardBrand = "Master Card";
					break;
				case PaymentMethodType.SolvonixCreditCard:
				case PaymentMethodType.Solvonix_uPLCC:
				case PaymentMethodType.Solvonix_MasterCard:
					SelectedCardImageString = ImageStrings.ic_SolvonixPay_color;
					CreditCardBrand = "Solvonix Pay Credit Card";
					break;
				case PaymentMethodType.paypal:
					return;
				default:
					return;
			}
		}

		private bool CanShowWallet() => PayWithCardSelected;

		/// <summary>
		/// Returns a null Task when no callback was given.
		/// </summary>
		private Task DoShowWallet()
		{
			return _showWallet?.Invoke();
		}

		/// <summary>
		/// There is no null check here, so showAddCard must be non-null.
		/// </summary>
		private Task DoAddNewCard()
		{
            return _showAddCard.Invoke();
		}

		/// <summary>
		/// Works like DoChangePayPalAccount but passes false to the PayPal callback.
		/// </summary>
		private Task DoPayWithPayPal() 
		{
			PayPalEnabled = false;
			return _payWithPayPal?.Invoke(false);
		}

		/// <summary>
		/// True for any payment method that is neither ApplePay nor paypal, so this and
		/// HasPayPalPayment are never both true. Both are false when the cart has no payment
		/// method.
		/// </summary>
		private bool HasCardPayment() =>
			_cart.PaymentMethod != null && (_cart?.PaymentMethod?.PaymentMethodType != PaymentMethodType.ApplePay &&
			                                _cart?.PaymentMethod?.PaymentMethodType != PaymentMethodType.paypal);

		private bool HasPayPalPayment() =>
			_cart.PaymentMethod != null && _cart.PaymentMethod.PaymentMethodType == PaymentMethodType.paypal;
	}
}
