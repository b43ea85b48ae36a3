/*
 * Border styles for a custom frame: default, solid or dashed.
 */
namespace Solvonix.Core.UI.Controls
{
    public enum CustomFrameBorderStyle
    {
        Default,
        Solid,
        Dashed
    }
}
