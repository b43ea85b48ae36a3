namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// SearchTransferData.
    /// </summary>
    public class SearchTransferData
    {
        /// <summary>
        /// Gets or sets the Query.
        /// </summary>
        public string Query { get; set; }
    }
}
