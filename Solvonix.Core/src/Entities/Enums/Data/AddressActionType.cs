/*
 * Lists contexts for an address action; Account is first and therefore the zero default.
 */
namespace Solvonix.Core.Entities.Enums.Data
{
    public enum AddressActionType
    {
        Account,
        SpaClub,
        CompleteCare,
        Services,
        FoodClub
    }
}
