/*
 * Declares one call that takes a new analytics id as a string.
 */
namespace Solvonix.SAL
{
    public interface IUpdateAnalyticsIdService
    {
        void UpdateAnalyticsId(string id);
    }
}
