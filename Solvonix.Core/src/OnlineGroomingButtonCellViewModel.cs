/*
 * Button cell with a fixed title that exposes the command handed to it, so the owning screen
 * decides what a tap on the button does.
 */
using MvvmCross;
using MvvmCross.Commands;

namespace Solvonix.Core
{
	public class OnlineGroomingButtonCellViewModel : BaseCellViewModel
	{
		private string _Title;

		public IMvxCommand ShowOnlineGroomingCommandRef { get; set; }
		public IMvxCommand NoOpCommand;
		public string Title
		{
			get
			{
				return _Title;
			}
			set
			{
				SetProperty(ref _Title, value);
			}
		}

		public OnlineGroomingButtonCellViewModel(IMvxCommand showStoreDetailCommand)
		{
			Title = "Book a Grooming Appointment";
			ShowOnlineGroomingCommandRef = showStoreDetailCommand;
		}
	}
}
