/*
 * Declares a static data service. UpdateStaticDataAsync refreshes the data, optionally reusing
 * previously cached data; ClearStaticDataAsync clears it; the StaticData property exposes it.
 */
using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface ISolvonixStaticDataService
    {
        Task UpdateStaticDataAsync(bool usePreviouslyCachedData = false);

        Task ClearStaticDataAsync();

        StaticData StaticData { get; }

        /// <summary>
        /// Despite the Async suffix, these getters return void and hand their result to the
        /// supplied callback, so callers must act inside the delegate because there is nothing to
        /// await.
        /// </summary>
        void GetLinksAsync(System.Action<List<StaticDataObject>> onFetchedAction);

        void GetPetTypesListAsync(System.Action<List<StaticDataObject>> onFetchedAction);

        void GetPLPSortsAsync(System.Action<List<StaticDataObject>> onFetchedAction);

        void GetBreedsAsync(System.Action<List<StaticDataObject>> onFetchedAction);

        void GetBreedsByTypeAsync(string petType, System.Action<List<StaticDataObject>> onFetchedAction);

        void GetRDCadenceOptionsAsync(System.Action<List<StaticDataObject>> onFetchedAction);

        /// <summary>
        /// The only getter whose callback receives a StaticDataConfigInfo instead of a list of
        /// StaticDataObject.
        /// </summary>
        void GetConfigFieldsAsync(System.Action<StaticDataConfigInfo> onFetchedAction);
    }
}
