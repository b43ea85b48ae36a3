/*
 * Declares string getters for the client id, analytics id, last session timestamp, OS type,
 * version and user agent.
 */
namespace Solvonix.SAL
{
    public interface IUniqueClientIdentifierProvider
    {
        string GetClientUniqueId();
        string GetAnalyticsUniqueId();
        string GetClientLastSessionDTS();
        string GetClientOSType();
        string GetClientVersionNumber();
        string GetAppUserAgent();
    }
}
