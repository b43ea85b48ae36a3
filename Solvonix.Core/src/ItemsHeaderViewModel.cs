/*
 * Holds a section header's title, colour and accessibility settings for a cell. Neither
 * constructor sets AccessibilityText; it is left for callers to assign.
 */
using System.Drawing;

namespace Solvonix.Core
{
    public class ItemsHeaderViewModel : BaseCellViewModel
    {
        private string _title;
        private string _AccessibilityText;
		private Color _titleColor;
		private bool _announceForAccessibility;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string AccessibilityText
        {
            get => _AccessibilityText;
            set => SetProperty(ref _AccessibilityText, value);
        }

        /// <summary>
        /// A System.Drawing.Color. It is stored and notified on every assignment, even when
        /// unchanged, unlike the SetProperty-based properties.
        /// </summary>
        public Color TitleColor
        {
            get => _titleColor;
            set { _titleColor = value; RaisePropertyChanged(() => TitleColor); }
        }

        /// <summary>
        /// Raises a change notification on every assignment, even when the value is the same.
        /// </summary>
        public bool AnnounceForAccessibility
        {
            get => _announceForAccessibility;
            set { _announceForAccessibility = value; RaisePropertyChanged(() => AnnounceForAccessibility); }
        }

        public ItemsHeaderViewModel(string title, Color titleColor, bool announceForAccessibility = false)
        {
            Title = title;
            TitleColor = titleColor;
            AnnounceForAccessibility = announceForAccessibility;
        }

        /// <summary>
        /// Defaults the title color to SolvonixNewCharcoal.
        /// </summary>
        public ItemsHeaderViewModel(string title, bool announceForAccessibility = false)
            : this(title, Colors.SolvonixNewCharcoal, announceForAccessibility)
        {
        }
    }
}
