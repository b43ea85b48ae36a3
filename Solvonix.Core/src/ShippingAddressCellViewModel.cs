namespace Solvonix.Core
{
    /// <summary>
    /// The shipping address row of checkout and repeat delivery: name, street and city/state/zip
    /// (or "add new shipping address"); tapping it opens the address choice unless the chevron is
    /// hidden.
    /// </summary>
    public class ShippingAddressCellViewModel : BaseCellViewModel
    {
        public ShippingAddressCellViewModel(string title, string subTitle, string subtitleTwo, bool isChevronHidden)
        {
            Title = title;
            SubTitle = subTitle;
            SubtitleTwo = subtitleTwo;
            IsChevronHidden = isChevronHidden;
            AccessibilityText = string.Join(", ", new[] { title, subTitle, subtitleTwo }).Trim(' ', ',');
        }

        public string Title { get; }

        public string SubTitle { get; }

        public string SubtitleTwo { get; }

        public bool ShowSubtitleTwo => !string.IsNullOrEmpty(SubtitleTwo);

        public bool IsChevronHidden { get; }

        public string AccessibilityText { get; }
    }
}
