/*
 * Expandable section listing store hours. Each StoreHours entry becomes a holiday row or a regular
 * hour row. While the section is expanded, a closed label shows when IsStoreClosed reports the
 * store closed. The constructor sets the initial expanded state directly, which bypasses
 * ExpandedStateChanged, so it applies the image, the closed label and the accessibility label
 * itself.
 */
using System;
using System.Collections.Generic;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class StoreHoursCellViewModel : BaseStoreCollectionCellViewModel
	{
		private StoreHours[] _hours;

		public StoreHoursCellViewModel(string title, StoreHours[] hours, bool isExpanded)
		{
			Title = title;
			_hours = hours;
			InitListItems();
			Expanded = isExpanded;
			SetExpandedImage();
			// Must come before SetAccessibilityLabels so that the label can include "Currently
			// Closed.".
			ClosedLabelVisible = Expanded && IsStoreClosed();
			SetAccessibilityLabels(isExpanded);
		}

		private void SetAccessibilityLabels(bool expandstate)
		{

		StoreHoursCellAccessibilityText = Title + "," +
									(ClosedLabelVisible ? "Currently Closed." : "") + ", " +
			                        (Expanded ? " currently expanded." : " currently collapsed.") +
									" Double tap to activate";
		}

		private void InitListItems()
		{
			var listItems = new List<BaseHourCellViewModel>();
			// hours must not be null, because there is no empty fallback here.
			foreach (var hour in _hours) {
				if (hour.IsHoliday) {
					listItems.Add(new HolidayHourCellViewModel(hour.GetDaysText(), hour.GetTimesText()));

				} else {
					listItems.Add(new StoreHourCellViewModel(hour.GetDaysText(), hour.GetTimesText()));

				}
			}
			ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);
		}

		protected override void ExpandedStateChanged()
		{
			SetExpandedImage();
			SetAccessibilityLabels(Expanded);
			if (!Expanded)
			{
				ClosedLabelVisible = false;
			}
			else
			{
				ClosedLabelVisible = IsStoreClosed();
			}
		}
		private bool IsStoreClosed ()
		{
			var storeStatus = StoreHoursExtension.IsStoreClosed(_hours);
			// Only the first item of the returned tuple is used.
			return storeStatus.Item1;
		}


		private void SetExpandedImage()
		{
			ExpandImage = Expanded ? ImageStrings.ic_minus_collapse : ImageStrings.ic_plus_expand;
		}
	}
}
