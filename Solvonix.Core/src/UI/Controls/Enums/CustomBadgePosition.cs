/*
 * Nine places to put a custom badge: the four corners, the center, and the middle of each edge.
 */
namespace Solvonix.Core.UI.Controls.Enums
{
    public enum CustomBadgePosition
    {
        PositionTopRight,
        PositionTopLeft,
        PositionBottomRight,
        PositionBottomLeft,
        PositionCenter,
        PositionTopCenter,
        PositionBottomCenter,
        PositionLeftCenter,
        PositionRightCenter
    }
}
