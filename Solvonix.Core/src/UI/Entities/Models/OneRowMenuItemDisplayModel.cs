using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// One menu row: its title, the link it opens and how the row looks and reads.
    /// </summary>
    public class OneRowMenuItemDisplayModel
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public bool IsRightArrowVisible { get; set; }
        public Color BackgroundViewColor { get; set; }
        public string CellAutomationId { get; set; }
        public string AccessibilityText { get; set; }
    }
}
