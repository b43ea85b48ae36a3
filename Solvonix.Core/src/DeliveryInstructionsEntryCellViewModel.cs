/*
 * Edits the cart's delivery instructions, capping them at 200 characters and writing each accepted
 * value through to the checkout view model's current cart. Also builds the accessibility label
 * from the hint text and counts title taps so the view can move focus.
 */
using System.Text;
using MvvmCross.Commands;

namespace Solvonix.Core
{
	public class DeliveryInstructionsEntryCellViewModel : BaseCellViewModel
	{
		private readonly CheckoutViewModel _checkoutViewModel;
		const int _maxLength = 200;
		private string _deliveryInstructions;
		private int _focusAttempts;
		private IMvxCommand _titleTappedCommand;
        private string _deliveryEditAccessibilityLabel;
        private string _deliveryEditHintText;

		public string DeliveryInstructions
		{
			get => _deliveryInstructions;
			set
			{
				// Null is treated as empty and stays null. Example: a 250-character input keeps
				// its first 200 characters.
				if ((value ?? "").Length > _maxLength)
					value = value.Substring(0, _maxLength);
				
                SetProperty(ref _deliveryInstructions, value);
				// The write-through is skipped when there is no checkout view model or no current
				// cart.
				if (_checkoutViewModel?.CurrentCart != null)
					_checkoutViewModel.CurrentCart.DeliveryInstructions = value;
			}
		}

		public int FocusAttempts
		{
			get => _focusAttempts;
			set => SetProperty(ref _focusAttempts, value);
		}
        public string DeliveryEditAccessibilityLabel
        {
            get => _deliveryEditAccessibilityLabel;
            set => SetProperty(ref _deliveryEditAccessibilityLabel, value);
        }
        public string DeliveryEditHintText
        {
            get => _deliveryEditHintText;
            set
            {
                SetProperty(ref _deliveryEditHintText, value);
                UpdateDeliveyEditTextAccessibility();
            }
        }

        public IMvxCommand TitleTappedCommand => _titleTappedCommand ?? (_titleTappedCommand = new MvxCommand(TitleTapped));

		public DeliveryInstructionsEntryCellViewModel(CheckoutViewModel checkoutViewModel)
		{
			// Runs before _checkoutViewModel is stored, so the setter sees a null field and the
			// value read from the cart is not written back to it.
			DeliveryInstructions = checkoutViewModel.CurrentCart?.DeliveryInstructions;
			_checkoutViewModel = checkoutViewModel;

            // Assigned to the field directly, then the label is built explicitly, because the
            // constructor bypasses the setter.
            _deliveryEditHintText = "Optional i.e. Leave at door, Gate code";
            UpdateDeliveyEditTextAccessibility();
		}
        public void UpdateDeliveyEditTextAccessibility()
        {
            StringBuilder accessibilityString = new StringBuilder();
            // With the default hint, the 13 removed characters leave " Leave at door, Gate code"
            // for the example.
            accessibilityString.Append( "Delivery Instructions" + ",Optional field");
            if (!string.IsNullOrEmpty(DeliveryEditHintText))
            {
                var example = DeliveryEditHintText.Remove(0, 13); // remove "Optional i.e."
                accessibilityString.Append( "Example input: " + example + ". ");          
            }
            DeliveryEditAccessibilityLabel = accessibilityString.ToString();
        }
		/// <summary>
		/// A counter rather than a flag, so every tap changes the value and raises a property
		/// change.
		/// </summary>
		private void TitleTapped()
		{
			FocusAttempts++;
		}
	}
}
