/*
 * Two states for a carousel indicator: selected or unselected.
 */
namespace Solvonix.Core.UI.Controls.Enums
{
    public enum CarouselIndicatorsState
    {
        Selected,
        Unselect
    }
}
