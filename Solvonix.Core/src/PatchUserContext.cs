/*
 * Names the contexts in which a user record is patched.
 */
namespace Solvonix.Core
{
    public enum PatchUserContext
    {
        Account,
        SpaClub,
        CompleteCare,
        Services,
        FoodClub
    }
}
