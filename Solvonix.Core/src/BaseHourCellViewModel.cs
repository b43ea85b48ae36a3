/*
 * Holds a days text and a times text as bindable properties, set once through the constructor and
 * shared by the regular and holiday hour rows.
 */
namespace Solvonix.Core
{
	public abstract class BaseHourCellViewModel : BaseCellViewModel
	{
		private string _days;
		private string _times;
		public string Days
		{
			get
			{
				return _days;
			}
			set
			{
				SetProperty(ref _days, value);
			}
		}
		public string Times
		{
			get
			{
				return _times;
			}
			set
			{
				SetProperty(ref _times, value);
			}
		}
		
		public BaseHourCellViewModel(string days, string times)
		{
			Days = days;
			Times = times;
		}
	}
}
