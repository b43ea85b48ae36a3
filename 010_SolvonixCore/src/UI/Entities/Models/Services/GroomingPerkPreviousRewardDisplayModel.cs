namespace Solvonix.Core.UI.Entities.Models.Services
{
    public class GroomingPerkPreviousRewardDisplayModel
    {
        public string ExpirationText { get; set; }

        public string CouponTerms { get; set; }

        public int ItemIndex { get; set; }

        public int TotalListItems { get; set; }

        public string CellAutomationId { get; set; }
    }
}
