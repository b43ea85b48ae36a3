/*
 * Represents one selectable row of static data and keeps a screen-reader description in step with
 * its title, subtitle, selection state and list position.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;
using System.Text;

namespace Solvonix.Core
{

    public class StaticDataSelectionCellViewModel : IconDetailCellViewModel
    {
        /// <summary>
        /// Each of the three setters here rebuilds the description after storing its value, so they
        /// can be set in any order and the last one wins.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set
            {
                SetProperty(ref _selected, value, nameof(Selected));
                SetAccessibilityText();
            }
        }
        bool _selected;

        public string StaticDataCellAccessibilityText
        {
            get => _staticDataCellAccessibilityText;
            set => SetProperty(ref _staticDataCellAccessibilityText, value, nameof(StaticDataCellAccessibilityText));
        }
        private string _staticDataCellAccessibilityText;
        public int TotalListItems
        {
            get => _totalListItems;
            set
            {
                SetProperty(ref _totalListItems, value, nameof(TotalListItems));
                SetAccessibilityText();
            }
        }
        private int _totalListItems;

        public int CurrentItemIndex
        {
            get => _currentItemIndex;
            set
            {
                SetProperty(ref _currentItemIndex, value, nameof(CurrentItemIndex));
                SetAccessibilityText();
            }
        }
        private int _currentItemIndex;

        public StaticDataObject DataObject { get; set; }

        public StaticDataSelectionCellViewModel(string title, string subtitle, string icon, StaticDataObject dataObject, bool isSelected)
            : base(title, subtitle, icon, false)
        {
            DataObject = dataObject;
            Selected = isSelected;
            SetAccessibilityText();
        }

        /// <summary>
        /// Example: title "Small", subtitle "Under 20 lb", selected, at index 2 of 5 gives
        /// "Small.Under 20 lb., Selected,2 out of 5 list items", then a line break and ",Button,
        /// Double tap to Activate".
        /// </summary>
        private void SetAccessibilityText()
        {
            StringBuilder accessibilityText = new StringBuilder();
            accessibilityText.Append("");
            // An empty title or subtitle adds nothing, not even its period.
            if (!string.IsNullOrEmpty(Title))
            {
                accessibilityText.Append(Title + '.');
            }
            if (!string.IsNullOrEmpty(SubTitle))
            {
                accessibilityText.Append(SubTitle + '.');
            }
            if (Selected == true)
            {
                accessibilityText.Append(", Selected");
            }
            else
            {
                accessibilityText.Append(", Unselected");
            }
            // CurrentItemIndex is used as given, so the caller decides whether counting starts at
            // 0 or 1; AppendLine adds the platform newline.
            accessibilityText.AppendLine(string.Format(",{0} out of {1} list items", CurrentItemIndex, TotalListItems));
            accessibilityText.Append(",Button, Double tap to Activate");
            StaticDataCellAccessibilityText = accessibilityText.ToString();
        }
    }
}
