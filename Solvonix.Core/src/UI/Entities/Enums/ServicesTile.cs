/*
 * Kinds of services tile, with None first as the default, then three tiles.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum ServicesTile
    {
        None,
        Grooming,
        Training,
        Zalrinix
    }
}
