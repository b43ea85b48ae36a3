/*
 * Regular hour row that also keeps spoken versions of its days and times text, in which every
 * hyphen is read as " to ".
 */
using System;
using MvvmCross;

namespace Solvonix.Core
{
	public class StoreHourCellViewModel : BaseHourCellViewModel
	{

		private string _daysAccessibilityText;
		private string _timesAccessibilityText;
		public string DaysAccessibilityText
		{
			get
			{
				return _daysAccessibilityText;
			}
			set
			{
				SetProperty(ref _daysAccessibilityText, value);
			}
		}
		public string TimesAccessibilityText
		{
			get
			{
				return _timesAccessibilityText;
			}
			set
			{
				SetProperty(ref _timesAccessibilityText, value);
			}
		}

		public StoreHourCellViewModel(string days, string times) : base(days, times)
		{
			SetAccessibilityText(days, times);
		}


		private void SetAccessibilityText(string dayinput = "",  string timeinput = "") 
		{

			// Null or empty input leaves the matching accessibility text null.
			if (!string.IsNullOrEmpty(dayinput)) 
			{
				// For example, "Mon-Fri" becomes "Mon to Fri" and "9am-9pm" becomes "9am to 9pm".
				DaysAccessibilityText = dayinput.Replace("-", " to ");
			}

			if (!string.IsNullOrEmpty(timeinput))
			{
				TimesAccessibilityText = timeinput.Replace("-", " to ");
			}
		}
	}
}
