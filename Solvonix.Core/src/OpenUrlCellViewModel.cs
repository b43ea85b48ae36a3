/*
 * Holds the title, subtitle and URL of a cell that opens a link, and builds its accessibility
 * text. The constructor and SetAccessibility both start the text as the title plus " Link".
 * Setting CurrentItemIndex or TotalItemsCount rebuilds it and appends the cell's position.
 * Changing Title afterwards does not rebuild it.
 */
using SolvonixResources = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core
{
    public class OpenUrlCellViewModel : BaseCellViewModel
    {
        private string _url;
        private string _title;
        private string _subTitle;
        private string _accessibilityText;
        private string _formsaccessibilityText;

        private int _currentItemIndex;
        private int _totalItemsCount;

        public OpenUrlCellViewModel(string title, string url, string subTitle = null)
        {
            Title = title;
            SubTitle = subTitle;
            Url = url;

            // An empty or null title gives "" rather than " Link".
            AccessibilityText = !string.IsNullOrEmpty(Title) ? Title + @" Link" : "";
        }

        public string Url
        {
            get { return _url; }
            set { SetProperty(ref _url, value); }
        }

        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string SubTitle
        {
            get
            {
                return _subTitle;
            }

            set
            {
                _subTitle = value;
                RaisePropertyChanged(() => SubTitle);
            }
        }

        public string AccessibilityText
        {
            get
            {
                return _accessibilityText;
            }

            set
            {
                _accessibilityText = value;
                RaisePropertyChanged(() => AccessibilityText);
            }
        }

        public string FormsAccessibilityText
        {
            get
            {
                return _formsaccessibilityText;
            }

            set
            {
                _formsaccessibilityText = value;
                RaisePropertyChanged(() => FormsAccessibilityText);
            }
        }

        /// <summary>
        /// The setter writes the field directly with no change notification of its own; the rebuilt
        /// AccessibilityText raises one instead.
        /// </summary>
        public int CurrentItemIndex
        {
            get { return _currentItemIndex; }
            set
            {
                _currentItemIndex = value;
                SetAccessibility();
            }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set
            {
                _totalItemsCount = value;
                SetAccessibility();
            }
        }

        private void SetAccessibility()
        {
            AccessibilityText = !string.IsNullOrEmpty(Title) ? Title + @" Link" : "";

            // Both values must be positive, so the default 0 index or 0 total leaves the position
            // off; "Help", 2 and 5 give "Help Link, 2 out of 5 list items".
            if (TotalItemsCount > 0 && CurrentItemIndex > 0)
            {
                AccessibilityText += string.Format(", {0} out of {1} list items", CurrentItemIndex, TotalItemsCount);
            }
        }
    }
}
