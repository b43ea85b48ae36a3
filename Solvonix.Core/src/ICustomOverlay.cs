/*
 * Shows a success overlay with the given message placed beneath it.
 */
namespace Solvonix.Core
{
    public interface ICustomOverlay
    {
        void ShowSuccessWithTextUnderneath(string message);
    }
}
