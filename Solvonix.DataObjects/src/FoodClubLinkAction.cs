/*
 * Actions a food club link can trigger: learn more, bonus, coupon.
 */
namespace Solvonix.DataObjects
{
    public enum FoodClubLinkAction
    {
        LEARN_MORE,
        NUTRITION_BONUS,
        REDEEM_COUPON
    }
}
