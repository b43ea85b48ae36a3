/*
 * Holds the donation prompt's state: the chosen DonationOption, the DonationSku, and screen reader
 * text. All three only store values and raise change notifications. Nothing here links the
 * selection to the SKU or to the text.
 */
using Solvonix.Core.Entities.Models.Shop.Cart;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
	/// <summary>
	/// Holds the information to ask to donate
	/// </summary>
	public class SolvonixLoveDisplayModel : ObservableObject
	{
		private DonationOption _selectedDonation;
		private DonationSku _donationSku;
		private string _accessibilityText;

		public DonationOption SelectedDonation
		{
			get => _selectedDonation;
			set => SetProperty(ref _selectedDonation, value);
		}

		public DonationSku DonationSku
		{
			get => _donationSku;
			set => SetProperty(ref _donationSku, value);
		}

		public string AccessibilityText
		{
			get => _accessibilityText;
			set => SetProperty(ref _accessibilityText, value);
		}
	}
}
