/*
 * Supplies the two column headings for the gift card list, taken from localized strings and
 * converted with ToTitleCase.
 */
namespace Solvonix.Core
{
	public class GiftCardHeaderCellViewModel : BaseCellViewModel
	{
		private string _cardTitle;
		private string _appliedTitle;

		public string CardTitle
        {
			get => _cardTitle;
            set => SetProperty(ref _cardTitle, value);
        }

		public string AppliedTitle
        {
			get => _appliedTitle;
			set => SetProperty(ref _appliedTitle, value);
        }

		public GiftCardHeaderCellViewModel()
		{
			CardTitle = Core.Resources.Localization.strings.card.ToTitleCase();
			AppliedTitle = Core.Resources.Localization.strings.applied.ToTitleCase();
		}
	}
}
