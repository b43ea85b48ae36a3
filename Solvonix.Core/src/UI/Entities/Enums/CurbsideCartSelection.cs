/*
 * Pickup choice for a cart: none, curbside, or pickup in the store.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum CurbsideCartSelection
    {
        None,
        Curbside,
        StorePickup,
    }
}
