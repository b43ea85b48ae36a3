/*
 * Identifies the operating system; Unknown is the zero default.
 */
namespace Solvonix.Core
{
    public enum Platform
    {
        Unknown,
        iOS,
        Android
    }
}
