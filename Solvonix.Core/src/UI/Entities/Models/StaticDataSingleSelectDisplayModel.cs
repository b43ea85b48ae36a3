using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// One choice of a single-select list of static data (a cadence, a breed...).
    /// </summary>
    public class StaticDataSingleSelectDisplayModel : ObservableObject
    {
        private string _accessibilityText;

        public string Id { get; set; }

        public string Title { get; set; }

        public string AccessibilityText
        {
            get => _accessibilityText;
            set => SetProperty(ref _accessibilityText, value);
        }

        /// <summary>
        /// Reads the item's title, whether it is the selected one, and its 1-based position in the
        /// list ("Every 4 weeks, Selected, 2 of 5").
        /// </summary>
        public void UpdateAccessibilityText(StaticDataSingleSelectDisplayModel item, string selectedId, int count, int position)
        {
            var selection = item.Id == selectedId ? AppResources.SelectedText : AppResources.NotSelectedText;
            AccessibilityText = $"{item.Title}, {selection}, " + string.Format(AppResources.OutOfListItems, position, count);
        }
    }
}
