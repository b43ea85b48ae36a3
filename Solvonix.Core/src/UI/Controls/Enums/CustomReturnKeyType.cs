/*
 * Keyboard return-key kinds a custom entry can request.
 */
namespace Solvonix.Core.UI.Controls.Enums
{
    public enum CustomReturnKeyType
    {
        Go,
        Next,
        Done,
        Send,
        Search,
    }
}
