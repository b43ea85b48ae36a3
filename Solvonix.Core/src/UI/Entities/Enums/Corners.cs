/*
 * Corner bit flags, with Top equal to 3. All is 0, not 15, so HasFlag(All) is always true; compare
 * it by equality.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum Corners
    {
        All = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Top = TopLeft | TopRight,
        Bottom = BottomLeft | BottomRight,
        Left = TopLeft | BottomLeft,
        Right = TopRight | BottomRight,
    }
}
