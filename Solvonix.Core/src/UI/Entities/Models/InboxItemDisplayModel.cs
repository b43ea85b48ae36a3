namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// Display-ready values for one inbox row; SentDate is already text.
    /// </summary>
    public class InboxItemDisplayModel
    {
        public string MessageId { get; set; }

        public string Title { get; set; }

        public string SentDate { get; set; }

        public string IconUrl { get; set; }

        public bool Unread { get; set; }

        public string MessageDateAccessibilityText { get; set; }

        public string CellAccessibilityText { get; set; }

        public string CellAutomationId { get; set; }
    }
}
