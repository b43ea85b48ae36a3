/*
 * Lists food club link actions; C# allows the trailing comma after the last member.
 */
namespace Solvonix.Core.Entities.Enums.FoodClub
{
    public enum FoodClubLinkAction
    {
        LEARN_MORE, 
        NUTRITION_BONUS,
        REDEEM_COUPON,
    }
}
