/*
 * Date formats for accessibility text: short, or short with the full year.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum AccessibilityDateFormat
    {
        Short,
        ShortWithFullYear
    }
}
