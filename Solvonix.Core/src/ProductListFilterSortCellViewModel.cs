/*
 * Holds the state of the sort and filter bar above a product list: the result count, the sort
 * text, the number of active filters, and the two commands supplied by the owner. Setting
 * ResultCount or SortText rebuilds AccessibilityLabel. Setting NumberOfFiltersApplied or
 * FilterTitle rebuilds FilterAccessibilityLabel. This keeps the spoken labels current without any
 * extra calls from the owner.
 */
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class ProductListFilterSortCellViewModel : BaseCellViewModel
    {
        IMvxCommand _sortByCommand;
        IMvxCommand _filterCommand;
        string _resultCount;
        int _numberOfFiltersApplied;
        string _filterTitle;
        string _sortText;
        string _accessibilityLabel;
        string _filterAccessibilityLabel;

        /// <summary>
        /// Read-only; set once in the constructor from the owner's command.
        /// </summary>
        public IMvxCommand SortByCommand
        {
            get
            {
                return _sortByCommand;
            }
        }

        public IMvxCommand FilterCommand
        {
            get
            {
                return _filterCommand;
            }
        }

        public string ResultCount
        {
            get
            {
                return _resultCount;
            }
            set
            {
                SetProperty(ref _resultCount, value);
                // Runs after the field is stored, so the rebuilt label reads the new value. It
                // runs even when the value did not change.
                UpdateAccessibilityText();
            }
        }

        public int NumberOfFiltersApplied
        {
            get
            {
                return _numberOfFiltersApplied;
            }
            set
            {
                SetProperty(ref _numberOfFiltersApplied, value);
                UpdateFilterAccessibilityLabel();
            }
        }

        public string FilterTitle
        {
            get
            {
                return _filterTitle;
            }
            set
            {
                SetProperty(ref _filterTitle, value);
                UpdateFilterAccessibilityLabel();
            }
        }

        public string SortText
        {
            get
            {
                return _sortText;
            }
            set
            {
                SetProperty(ref _sortText, value);
                UpdateAccessibilityText();
            }
        }

        public string AccessibilityLabel
        {
            get
            {
                return _accessibilityLabel;
            }
            set
            {
                SetProperty(ref _accessibilityLabel, value);
            }
        }

        public string FilterAccessibilityLabel
        {
            get
            {
                return _filterAccessibilityLabel;
            }
            set
            {
                SetProperty(ref _filterAccessibilityLabel, value);
            }
        }

        public ProductListFilterSortCellViewModel(IMvxCommand sortByCommand, IMvxCommand filterByCommand)
        {
            _sortByCommand = sortByCommand;
            _filterCommand = filterByCommand;
        }

        /// <summary>
        /// ResultCount "12 results" and SortText "Price" give "12 results. Products sorted by
        /// Price.". A null part is rendered as empty text.
        /// </summary>
        void UpdateAccessibilityText()
        {
            AccessibilityLabel = $"{ResultCount}. Products sorted by {SortText}.";
        }

        /// <summary>
        /// Plural by count: 1 gives "1 filter currently applied", while 0 or 3 give "filters".
        /// FilterTitle triggers a rebuild but is not part of the text.
        /// </summary>
        void UpdateFilterAccessibilityLabel()
        {
            FilterAccessibilityLabel = $"Product filters. {NumberOfFiltersApplied} filter{(NumberOfFiltersApplied == 1
                ? ""
                : "s")} currently applied.";
        }
    }
}
