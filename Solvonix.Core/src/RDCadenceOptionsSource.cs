/*
 * Names the two places that request cadence options: the cart or the detail view.
 */
namespace Solvonix.Core
{
    public enum RDCadenceOptionsSource
    {
        Cart,
        RepeatDeliveryDetail
    }
}
