/*
 * Settable data object for a summary card: title and subtitle, reward count and text, a coupon
 * number to redeem, and link text paired with a FoodClubLinkAction.
 */
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class FoodClubSummary
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public int RewardsAvailable { get; set; }
        public string RewardsAvailableText { get; set; }
        public string RedeemCouponNumber { get; set; }
        public string LinkText { get; set; }
        public FoodClubLinkAction LinkAction { get; set; }
    }
}
