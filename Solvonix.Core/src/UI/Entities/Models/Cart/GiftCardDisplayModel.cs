/*
 * Holds the gift card entry form and the list of gift cards already applied, for binding on the
 * cart view. The card number is a ValidatableObject carrying a not-blank rule. The PIN is a plain
 * string, and its error icon is a separate flag that callers set. Setting
 * IsGiftCardSectionExpanded also swaps the plus or minus icon, so the icon stays in step with the
 * section state.
 */
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using static Solvonix.Core.UI.Resources.Utils.ResourceExtensions;
using static Solvonix.Core.UI.Resources.Strings.AppResources;

namespace Solvonix.Core.UI.Entities.Models.Cart
{
	public class GiftCardDisplayModel : ObservableObject
	{
		private ValidatableObject<string> _cardNumber;
		private string _pinNumber;
		private bool _isGiftCardSectionExpanded;
		private ObservableRangeCollection<AppliedGiftCardInfoDisplayModel> _appliedGiftCardInfoTextList;
		private bool _isAppliedGiftCardInfoVisible;
		private bool _isPinNumberErrorIconVisible;
		private ImageSource _giftCardExpandCollapseImageLocation;

		public GiftCardDisplayModel()
		{
			// The card number starts as an empty string with exactly one validation rule,
			// NotBlankRule, attached.
			CardNumber = new ValidatableObject<string>(string.Empty, string.Empty, false)
			{
				Validations =
				{
					new NotBlankRule()
				}
			};

			// The list is created here so callers can add applied cards at once without a null
			// check.
			AppliedGiftCardInfoTextList = new(); 
			// The PIN error icon starts hidden, and only callers turn it on.
			IsPinNumberErrorIconVisible = false;
		}

		public ValidatableObject<string> CardNumber
		{
			get => _cardNumber;
			set => SetProperty(ref _cardNumber, value);
		}

		public string PinNumber
		{
			get => _pinNumber;
			set => SetProperty(ref _pinNumber, value);
		}

		public ImageSource GiftCardExpandCollapseImageLocation
		{
			get => _giftCardExpandCollapseImageLocation;
			set => SetProperty(ref _giftCardExpandCollapseImageLocation, value);
		}

		public ObservableRangeCollection<AppliedGiftCardInfoDisplayModel> AppliedGiftCardInfoTextList
		{
			get => _appliedGiftCardInfoTextList;
			set => SetProperty(ref _appliedGiftCardInfoTextList, value);
		}

		public bool IsGiftCardSectionExpanded
		{
			get => _isGiftCardSectionExpanded;
			set
			{
				SetProperty(ref _isGiftCardSectionExpanded, value);
				// The icon follows the flag: true gives Minus.svg and false gives Plus.svg.
				// Because the constructor never sets the flag, GiftCardExpandCollapseImageLocation
				// stays null until the first assignment.
				SetExpandCollapseImage(value);
			}
		}
		public bool IsAppliedGiftCardInfoVisible
		{
			get => _isAppliedGiftCardInfoVisible;
			set => SetProperty(ref _isAppliedGiftCardInfoVisible, value);
		}

		public bool IsPinNumberErrorIconVisible
		{
			get => _isPinNumberErrorIconVisible;
			set => SetProperty(ref _isPinNumberErrorIconVisible, value);
		}

		private void SetExpandCollapseImage(bool isExpanded)
		{
			GiftCardExpandCollapseImageLocation = isExpanded ? "Minus.svg".ToSVGImageSource() : "Plus.svg".ToSVGImageSource();
		}
	}
}
