/*
 * Holds one location suggestion's description text as a bindable property for a list row, set in
 * the constructor.
 */
namespace Solvonix.Core
{
	public class LocationSuggestionCellViewModel : BaseCellViewModel
	{
		private string _descriptionText;

		public string DescriptionText
		{
			get
			{
				return _descriptionText;
			}
			set
			{
				SetProperty(ref _descriptionText, value);
			}
		}

		public LocationSuggestionCellViewModel(string description)
		{
			DescriptionText = description;
		}
	}
}
