/*
 * Logs a named Airship event asynchronously with string key-value parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IAirshipEventTrackingService
    {
        Task LogEventAsync(string name, Dictionary<string, string> additionalParams);
    }
}
