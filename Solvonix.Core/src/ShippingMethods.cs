/*
 * A single const shipping method key, PickUpInStore, whose value equals its name.
 */
namespace Solvonix.Core
{
    public class ShippingMethods
    {
        public const string PickUpInStore = "PickUpInStore";
    }
}
