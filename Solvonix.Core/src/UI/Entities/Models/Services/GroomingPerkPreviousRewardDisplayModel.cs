using Solvonix.Core.UI.Resources.Strings;

namespace Solvonix.Core.UI.Entities.Models.Services
{
    public class GroomingPerkPreviousRewardDisplayModel
    {
        public string ExpirationText { get; set; }

        public string CouponTerms { get; set; }

        public int ItemIndex { get; set; }

        public int TotalListItems { get; set; }

        public string CellAutomationId { get; set; }

        /// <summary>The row read as one element; ItemIndex counts from 0, so the first reads "1 out of N".</summary>
        public string AccessibilityText => $"{CouponTerms}, {ExpirationText}, {ItemIndex + 1} {AppResources.OutOfText} {TotalListItems}";
    }
}
