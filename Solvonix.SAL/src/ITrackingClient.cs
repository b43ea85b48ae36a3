/*
 * Declares posting a named tracking event with string dictionaries of extra parameters and person
 * attributes, plus InvalidateTokens.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface ITrackingClient : IWCTokenClient
    {
        Task PostTrackingEventAsync(string name, Dictionary<string, string> additionalParams, Dictionary<string, string> personAttributes);
    }
}
