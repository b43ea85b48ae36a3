/*
 * View model for a list header cell, holding a title that notifies bindings when changed.
 */
namespace Solvonix.Core
{
	public class OrdersHeaderViewModel : BaseCellViewModel
	{
		private string _title;

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}
		public OrdersHeaderViewModel(string title)
		{
			Title = title;
		}
	}
}
