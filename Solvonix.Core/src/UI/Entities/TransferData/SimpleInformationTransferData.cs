namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// SimpleInformationTransferData.
    /// </summary>
    public class SimpleInformationTransferData
    {
        /// <summary>
        /// Gets or sets the ViewTitle.
        /// </summary>
        public string ViewTitle { get; set; }

        /// <summary>
        /// Gets or sets the Header.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets the Text.
        /// </summary>
        public string Text { get; set; }
    }
}
