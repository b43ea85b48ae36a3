/*
 * Display models for shop lists. The first is a selectable repeat delivery summary that keeps a
 * spoken description in step with its selection. The second is a search suggestion row built from
 * either a suggestion or a saved search term, and the third is a plain category holder. The first
 * two raise change notifications for bound properties; the category model does not.
 */
using Solvonix.Core.Entities.Models.Shop.Search;
using Xamarin.CommunityToolkit.ObjectModel;
using SearchSuggestion = Solvonix.DataObjects.SearchSuggestion;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    public class RepeatDeliverySummaryDisplayModel : ObservableObject
    {
        bool _isSelected;
        string _accessibilityDescription;
        int _index;
        int _countTotal;

        /// <summary>
        /// index is zero-based within a list of countTotal entries. RepeatDelivery must be assigned
        /// before IsSelected, because that setter builds the description from it; a null
        /// repeatDelivery throws there.
        /// </summary>
        public RepeatDeliverySummaryDisplayModel(Solvonix.Core.Entities.Models.Shared.RepeatDeliverySummary repeatDelivery, int index, int countTotal, bool isSelected = false)
        {
            RepeatDelivery = repeatDelivery;
            _index = index;
            _countTotal = countTotal;
            IsSelected = isSelected;
        }

        public Solvonix.Core.Entities.Models.Shared.RepeatDeliverySummary RepeatDelivery { get; set; }
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // The description is rebuilt on every assignment, even when the value did not
                // change.
                SetProperty(ref _isSelected, value);
                UpdateAccessibility();
            }
        }
        public string AccessibilityDescription { get => _accessibilityDescription; set => SetProperty(ref _accessibilityDescription, value); }

        /// <summary>
        /// Flips the flag through the property setter, so the spoken description is refreshed as
        /// well.
        /// </summary>
        public void ToggleSelected() => IsSelected = !IsSelected;

        /// <summary>
        /// Fills the shared resource format with ship date, frequency, product count and plural
        /// suffix. With a null asset list the count argument is null and the suffix is empty; "s"
        /// is added only for two or more products.
        /// </summary>
        void UpdateAccessibility()
        {
            //AccessibilityText will return something like: "Next Ship dd/mm/yy, Delivered Every _ Weeks. Includes 1 product. Option 2 out of 3. Double Tap to Select"
            string description = string.Format(Solvonix.Core.UI.Resources.Strings.AppResources.RDSummaryDisplayModelAccessibilityText,
                                              RepeatDelivery.NextRepeatDeliveryShipDate,
                                              RepeatDelivery.RepeatDeliveryFrequency,
                                              RepeatDelivery.ProductAssetList?.Count,
                                              RepeatDelivery.ProductAssetList?.Count > 1 ? "s" : ""
                                            );

            description += $" {Solvonix.Core.UI.Resources.Strings.AppResources.OptionText} ";
            // Position is spoken one-based: index 1 with countTotal 3 reads "2 out of 3".
            description += $" {_index + 1} {Solvonix.Core.UI.Resources.Strings.AppResources.OutOfText} {_countTotal}";
            // Ends with the selected label when chosen, otherwise with the prompt to double tap
            // and select.
            description += $". {(IsSelected ? Solvonix.Core.UI.Resources.Strings.AppResources.SelectedText : Solvonix.Core.UI.Resources.Strings.AppResources.DoubleTapToSelectText)}.";

            AccessibilityDescription = description;
        }

    }

    public class SearchSuggestionDisplayModel : ObservableObject
    {
        string _key;
        string _title;
        string _subtitle;
        string _accessibilityText;
        /// <summary>
        /// Title comes from the suggestion's Result text; a null suggestion throws here.
        /// </summary>
        public SearchSuggestionDisplayModel(SearchSuggestion searchSuggestion, string key)
        {
            SearchSuggestion = searchSuggestion;
            Title = searchSuggestion.Result;
            Key = key;
        }

        /// <summary>
        /// Built from a saved search term; this path leaves Key unset, so it stays null.
        /// </summary>
        public SearchSuggestionDisplayModel(SearchTerm searchTerm)
        {
            Title = searchTerm.Text;
            SearchSuggestion = searchTerm.SearchSuggestion;
        }

        public string Key { get => _key; set => SetProperty(ref _key, value); }

        public string Title { get => _title; set => SetProperty(ref _title, value); }
        /// <summary>
        /// Subtitle and AccessibilityText are not set by either constructor and stay null until a
        /// caller assigns them.
        /// </summary>
        public string Subtitle { get => _subtitle; set => SetProperty(ref _subtitle, value); }
        public string AccessibilityText { get => _accessibilityText; set => SetProperty(ref _accessibilityText, value); }

        public SearchSuggestion SearchSuggestion { get; private set; }
    }

    /// <summary>
    /// Not an ObservableObject, so changing these properties after binding does not notify the UI.
    /// </summary>
    public class ShopCategoryDisplayModel
    {
        public Solvonix.Core.Entities.Models.Shop.ShopCategory Category { get; set; }
        public string AccessibilityText { get; set; }

    }
}
