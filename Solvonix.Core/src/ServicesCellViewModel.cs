/*
 * Expandable section listing a store's services. Each Properties entry becomes a
 * StoreServiceCellViewModel with a positional accessibility label. The section's own label and
 * expand icon are rebuilt whenever the user toggles it. It starts collapsed, and the constructor
 * sets ClosedLabelVisible to false.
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
	public class ServicesCellViewModel : BaseStoreCollectionCellViewModel
	{
		private Properties[] _properties;

		public ServicesCellViewModel(string title, Properties[] properties)
		{
			Title = title;
			_properties = properties;
			ClosedLabelVisible = false;
			InitListItems();
			// Expanded is still false here, so for a title "Services" the label is "Services,,
			// currently collapsed. Double tap to activate".
			SetAccessibilityLabels(Expanded);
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
			var listItems = new List<StoreServiceCellViewModel>();
			var positionIndexItem = 0;
			int listItemCount = 0;
			if (_properties != null)
			{
				listItemCount = _properties.Length;
			}
			// A null array yields no rows and an empty ListItems collection.
			foreach (var property in _properties ?? Array.Empty<Properties>())
			{
				positionIndexItem = positionIndexItem + 1;
				listItems.Add
					(new StoreServiceCellViewModel(property)
					{
						AccessibilityText = property.Title + ((listItemCount > 0) ? string.Format(", {0} out of {1}", positionIndexItem, listItemCount) : "" )+ ", list items"
					});
			}

			ListItems = new MvxObservableCollection<BaseCellViewModel>(listItems);
		}

		protected override void ExpandedStateChanged()
		{
			SetAccessibilityLabels(Expanded);
			ExpandImage = Expanded ? ImageStrings.ic_minus_collapse : ImageStrings.ic_plus_expand;
		}
	}
}
