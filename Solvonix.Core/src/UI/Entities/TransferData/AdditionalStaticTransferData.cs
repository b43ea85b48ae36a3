namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// Optional display settings for the static data selection screen, carried by
    /// StaticTransferData.AdditionalTransferData.
    /// </summary>
    public class AdditionalStaticTransferData
    {
        /// <summary>
        /// Gets or sets a value indicating whether SearchBar is visible.
        /// </summary>
        public bool IsSearchBarVisible { get; set; }

        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the placeholder text for the search input
        /// </summary>
        public string SearchPlaceholderText { get; set; }
    }
}
