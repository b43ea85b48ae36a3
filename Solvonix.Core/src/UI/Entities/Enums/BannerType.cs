/*
 * Kinds of banner, with None as the zero default.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum BannerType
    {
        None,
        Location,
        CurbsideStatus
    }
}
