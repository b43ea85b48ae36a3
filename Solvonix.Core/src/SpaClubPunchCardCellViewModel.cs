/*
 * Holds one punch in the punch card grid. Its image URL and tooltip are copied from the punch, and
 * the accessibility label and cell index come from the caller.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class SpaClubPunchCardCellViewModel : BaseCellViewModel
    {
        private string _imageUrl;
        private string _accessibilityLabel;
        private string _toolTipText;
        public string ImageUrl { get => _imageUrl; set { _imageUrl = value; RaisePropertyChanged(() => ImageUrl); } }
        public string AccessibilityLabel { get => _accessibilityLabel; set { _accessibilityLabel = value; RaisePropertyChanged(() => AccessibilityLabel); } }
        public string ToolTipText { get => _toolTipText; set => SetProperty(ref _toolTipText, value); }
        /// <summary>
        /// Keeps the whole punch, not just the copied fields, for code that reads the cell later.
        /// </summary>
        public SpaClubPunch Punch { get; private set; }

        public SpaClubPunchCardCellViewModel(SpaClubPunch punch, string accessibilityLabel, int cellIndex)
        {
            ImageUrl = punch.ImageUrl;
            AccessibilityLabel = accessibilityLabel;
            ToolTipText = punch.Tooltip;
            Punch = punch;
            // ItemIndex is inherited from BaseCellViewModel and records the cell's position given
            // by the caller.
            ItemIndex = cellIndex;
        }
    }
}
