/*
 * Where a pet selector was opened from: whole health or the shop.
 */
namespace Solvonix.Core.UI.Entities.Constants
{
    public enum PetSelectorSource
    {
        WholeHealth,
        Shop
    }
}
