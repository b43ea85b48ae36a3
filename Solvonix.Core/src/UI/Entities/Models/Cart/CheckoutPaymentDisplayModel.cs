/*
 * Holds the checkout page's payment state for binding: which payment option is chosen, the saved
 * card's display fields, and switches that show or hide the card details, add-card and wallet
 * areas. Each setter raises a change notification through SetProperty. Setting the Apple Pay or
 * credit card flag also rebuilds that option's screen reader text from localized strings, so the
 * spoken label follows the selection. The PayPal and Klarna flags have no such text. Nothing here
 * keeps the option flags exclusive of each other, so callers must clear the others.
 */
using Xamarin.CommunityToolkit.ObjectModel;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
	/// <summary>
	/// Holds the payment method selection for checkout page
	/// </summary>
	public class CheckoutPaymentDisplayModel : ObservableObject
	{
		private bool _isPayWithApplePaySelected;
		private bool _isPayWithCreditCardSelected;
		private string _expiration;
		private string _creditCardLabel;
		private string _creditCardholderName;
		private string _creditCardBrand;
		private bool _isCreditCardInfoVisible;
		private string _creditCardBrandImage;
		private bool _isAddCreditCardVisible;
		private string _creditCardRadioBtnAccessibilityText;
		private string _applyPayRadioBtnAccessibilityText;
		private bool _isPayWithPayPalSelected;
		private bool _addFromWalletVisible;
		private bool _isPayWithKlarnaSelected;

		public bool IsPayWithApplePaySelected
		{
			get => _isPayWithApplePaySelected;
			set
			{
				SetProperty(ref _isPayWithApplePaySelected, value);
				// This runs after SetProperty on every assignment, even when the value is
				// unchanged, so the accessibility text is always rebuilt from the current value.
				SetApplePayRadioBtnAccessibility(value);
			}
		}

		public bool IsPayWithCreditCardSelected
		{
			get => _isPayWithCreditCardSelected;
			set
			{
				SetProperty(ref _isPayWithCreditCardSelected, value);
				// As with Apple Pay, the credit card accessibility text is rebuilt on every set,
				// whether or not the flag changed.
				SetCreditCardRadioBtnAccessibility(value);
			}
		}

		public string CreditCardBrand
		{
			get => _creditCardBrand;
			set => SetProperty(ref _creditCardBrand, value);
		}

		public string CreditCardBrandImage
		{
			get => _creditCardBrandImage;
			set => SetProperty(ref _creditCardBrandImage, value);
		}

		public string CreditCardholderName
		{
			get => _creditCardholderName;
			set => SetProperty(ref _creditCardholderName, value);
		}

		public string CreditCardLabel
		{
			get => _creditCardLabel;
			set => SetProperty(ref _creditCardLabel, value);
		}

		public string Expiration
		{
			get => _expiration;
			set => SetProperty(ref _expiration, value);
		}

		public bool IsCreditCardInfoVisible
		{
			get => _isCreditCardInfoVisible;
			set => SetProperty(ref _isCreditCardInfoVisible, value);
		}

		public bool IsAddCreditCardVisible
		{
			get => _isAddCreditCardVisible;
			set => SetProperty(ref _isAddCreditCardVisible, value);
		}

		public string CreditCardRadioBtnAccessibilityText
		{
			get => _creditCardRadioBtnAccessibilityText;
			set => SetProperty(ref _creditCardRadioBtnAccessibilityText, value);
		}

		public string ApplyPayRadioBtnAccessibilityText
		{
			get => _applyPayRadioBtnAccessibilityText;
			set => SetProperty(ref _applyPayRadioBtnAccessibilityText, value);
		}
		public bool IsPayWithPayPalSelected
		{
			get => _isPayWithPayPalSelected;
			set => SetProperty(ref _isPayWithPayPalSelected, value);
		}
		public bool AddFromWalletVisible
		{
			get => _addFromWalletVisible;
			set => SetProperty(ref _addFromWalletVisible, value);
		}
		public bool IsPayWithKlarnaSelected
		{
			get => _isPayWithKlarnaSelected;
			set => SetProperty(ref _isPayWithKlarnaSelected, value);
		}
		private void SetCreditCardRadioBtnAccessibility(bool isSelected)
		{
			// The text has three comma-joined parts: the selected or not-selected word, the option
			// name, and the double-tap hint only when not selected. When selected, the last part
			// is empty, so the text ends with ", ".
			CreditCardRadioBtnAccessibilityText = $"{(isSelected ? SelectedText : NotSelectedText)}, " +
													$"{PayWithCreditCardAccessibilityText}, " +
													$"{(isSelected ? string.Empty : DoubleTapToSelectText)}";
		}

		private void SetApplePayRadioBtnAccessibility(bool isSelected)
		{
			// This uses the same three-part layout as the credit card text, but writes to
			// ApplyPayRadioBtnAccessibilityText and uses the Apple Pay name.
			ApplyPayRadioBtnAccessibilityText = $"{(isSelected ? SelectedText : NotSelectedText)}, " +
												  $"{PayWithApplePayAccessibilityText}, " +
												  $"{(isSelected ? string.Empty : DoubleTapToSelectText)}";
		}
	}
}
