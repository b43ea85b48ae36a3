/*
 * Lists repeat delivery actions: add recurring, set to zero explicitly, or add once.
 */
namespace Solvonix.Core.Entities.Enums.Shop
{
    public enum RDActionType
    {
        ADD_RECURRING = 0,
        ADD_ONCE,
    }
}
