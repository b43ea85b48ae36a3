/*
 * Three kinds of perk: food club, spa club and supplies perks.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum PalsPerkType
    {
        FoodClub,
        SpaClub,
        SuppliesPerks
    }
}
