/*
 * How a cart is fulfilled: nothing chosen, curbside, or in-store pickup.
 */
namespace Solvonix.DataObjects
{
    public enum CurbsideCartSelection
    {
        None,
        Curbside,
        StorePickup
    }
}
