/*
 * Outcome of a check: passed, failed or skipped, with PASSED as the zero default.
 */
namespace Solvonix.DataObjects
{
    public enum CheckStatus
    {
        PASSED,
        FAILED,
        SKIPPED
    }
}
