namespace Solvonix.Core
{
    /// <summary>
    /// Returns Default or the available associated system buttons for the review action in an App Review dialog.
    /// </summary>
    public enum ActionButtonType
    {
        /// <summary>
        /// Default means no specific system button is tied to the action.
        /// </summary>
        Default,
        Done,
        Next,
        Previous,
        Go,
        Send
    }
}
