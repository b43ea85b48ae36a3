/*
 * Declares two enums: link actions for Pals perks, and a perk type whose first member, None, is
 * the zero default.
 */
namespace Solvonix.Core.Entities.Enums.PalsPerks
{
    public enum PalsPerksLinkAction
    {
        LEARN_MORE,
        NUTRITION_BONUS,
        REDEEM_COUPON,
        SUPPLIES_BONUS,
    }

    public enum PerkType
    {
        None,
        FoodClub,
        Supplies,
        SpaClub,
    }
}
