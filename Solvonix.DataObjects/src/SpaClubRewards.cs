/*
 * Builds the spa club reward summary from a RewardsInfo and fills the shared Rewards properties
 * the same way the food club version does, but without coupons.
 */
namespace Solvonix.DataObjects
{
    public class SpaClubRewards : Rewards
    {
        /// <summary>
        /// PalsId is not set here and stays null. The remaining count is read only when HasPrefix
        /// is true, so a null count gives null text, while 0 gives "0" with HasPunches false.
        /// </summary>
        public SpaClubRewards(RewardsInfo rewardsInfo)
        {
            IsEnrolled = rewardsInfo.SpaClubEnrolled;
            HasRewards = rewardsInfo.SpaClubRewardsAvailable > 0;
            HasPrefix = rewardsInfo.SpaClubPunchesRemaining != null;
            HasPunches = HasPrefix && rewardsInfo.SpaClubPunchesRemaining > 0;
            PunchesEarnedValue = rewardsInfo.SpaClubPunches.ToString();
            // ReSharper disable once PossibleInvalidOperationException
            PunchesRemainingValue = !HasPrefix ? null : rewardsInfo.SpaClubPunchesRemaining.Value.ToString();
            PunchesRemainingText = rewardsInfo.SpaClubPunchesRemainingText;
            ProgressBarImageUrl = rewardsInfo.SpaClubProgressBarImageUrl;
            RewardsAvailableMessage = rewardsInfo.SpaClubRewardsAvailableText ?? string.Empty;
            RewardsAvailableAmount = rewardsInfo.SpaClubRewardsAvailable.ToString();
            Title = rewardsInfo.SpaClubLabel;
        }
    }
}
