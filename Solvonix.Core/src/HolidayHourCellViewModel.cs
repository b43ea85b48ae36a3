/*
 * Hour row for holiday entries that adds nothing to the shared days and times row.
 */
using MvvmCross;

namespace Solvonix.Core
{
	public class HolidayHourCellViewModel : BaseHourCellViewModel
	{
		public HolidayHourCellViewModel(string days, string times) : base(days, times)
		{
		}
	}
}
