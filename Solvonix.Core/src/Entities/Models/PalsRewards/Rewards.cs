namespace Solvonix.Core.Entities.Models.PalsRewards
{
    /// <summary>
    /// One rewards club's summary (food club, spa club, supplies perks) as the perk cards show it.
    /// </summary>
    public class Rewards
    {
        public string Title { get; set; }
        public bool IsEnrolled { get; set; }
        public bool HasRewards { get; set; }
        public string PunchesRemainingValue { get; set; }
        public string PunchesRemainingText { get; set; }
        public string ProgressBarImageUrl { get; set; }
        public string RewardsAvailableMessage { get; set; }
        public string RewardsAvailableAmount { get; set; }
        public string SuppliesClubSubCopyText { get; set; }
    }
}
