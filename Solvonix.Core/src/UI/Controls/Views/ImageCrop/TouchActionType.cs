/*
 * Stages of a touch action, from entering to release or cancellation.
 */
namespace Solvonix.Core.UI.Controls.Views.ImageCrop
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }
}
