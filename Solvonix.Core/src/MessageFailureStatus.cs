/*
 * Separates a message that is unavailable from one that failed to fetch or to load.
 */
namespace Solvonix.Core
{
    public enum MessageFailureStatus
    {
        Unavailable,
        FetchFailed,
        LoadFailed
    }
}
