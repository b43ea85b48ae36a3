using Solvonix.Core.Entities.Models.Services;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Services
{
    /// <summary>
    /// One punch of the spa club card, with its place in the list and the tooltip shown when it
    /// is tapped.
    /// </summary>
    public class PunchCardItemDisplayModel : ObservableObject
    {
        private bool _isToolTipVisible;
        private string _toolTipDisplayText;

        public SpaClubPunch PunchCard { get; set; }

        public string ImageUrl { get; set; }

        public bool IsPunched { get; set; }

        public int CurrentItemIndex { get; set; }

        public int TotalListItems { get; set; }

        public string CellAutomationId { get; set; }

        /// <summary>The punch's position, e.g. "3 out of 10".</summary>
        public string AccessibilityText => $"{CurrentItemIndex} {AppResources.OutOfText} {TotalListItems}";

        public bool IsToolTipVisible
        {
            get => _isToolTipVisible;
            set => SetProperty(ref _isToolTipVisible, value);
        }

        public string ToolTipDisplayText
        {
            get => _toolTipDisplayText;
            set => SetProperty(ref _toolTipDisplayText, value);
        }
    }
}
