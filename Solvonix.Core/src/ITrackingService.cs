/*
 * Declares posting of tracking events in awaitable Task forms and plain void forms. Each event
 * name can carry optional additional parameters and person attributes, and preferred store data
 * has its own pair of calls.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Solvonix.Core
{
    public interface ITrackingService
    {
        Task PostTrackingEventAsync(string name);

        Task PostTrackingEventAsync(string name, Dictionary<string, string> additionalParams);
    
        Task PostTrackingEventAsync(string name, Dictionary<string, string> additionalParams, Dictionary<string, string> personAttributes);
    
        /// <summary>
        /// The void overloads match the Task overloads one for one, for callers that cannot await.
        /// </summary>
        void PostTrackingEvent(string name);
    
        void PostTrackingEvent(string name, Dictionary<string, string> additionalParams);
        
        void PostTrackingEvent(string name, Dictionary<string, string> additionalParams, Dictionary<string, string> personAttributes);

        Task PostPreferredStoreDataAsync();
        
        void PostPreferredStoreData();
    }
}
