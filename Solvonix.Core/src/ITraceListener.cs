/*
 * Receives trace messages, either as plain text or as a message with params arguments.
 */
namespace Solvonix.Core
{
    public interface ITraceListener
    {
        void Write(string message);

        void Write(string message, params object[] args);
    }
}
