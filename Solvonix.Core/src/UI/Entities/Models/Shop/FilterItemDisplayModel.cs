/*
 * Holds the title, subtitle and screen-reader label shown for one search filter, notifying
 * bindings through SetProperty, and keeps the filter it was built from in a read-only field.
 * Unlike the detail rows, its label is set by callers and not derived from the other properties.
 */
using Solvonix.Core.Entities.Models.Shop.Search;
using Xamarin.CommunityToolkit.ObjectModel;
using CategoryFilter = Solvonix.DataObjects.CategoryFilter;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    public class FilterItemDisplayModel : ObservableObject    
    {
        private string _title;
        private string _subTitle;
        private string _accessibilityLabel;
        public readonly CategoryFilter CategoryFilter;    

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }

        public string AccessibilityLabel
        {
            get => _accessibilityLabel;
            set => SetProperty(ref _accessibilityLabel, value);
        }

        public FilterItemDisplayModel(CategoryFilter category)
        {
            CategoryFilter = category;
        }
    }
}
