/*
 * Five shipping choices. OneTime is first, so it is the default value.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum ShippingSelection
    {
        OneTime,
        SameDay,
        RdAddon,
        Rd,
        Bopus,
    }
}
