/*
 * Holds the app's static data and loads the smaller lookup lists. StaticData starts as the copy
 * bundled with the app, and UpdateStaticDataAsync can swap in the copy persisted under one fixed
 * key before it asks the server for a newer one using the stored etag. Each fetched result is
 * written back to the store under that same key. The lookup lists go through the secure Akavache
 * cache and reach callers through a callback instead of a return value. Failures are logged when a
 * logger can be resolved and are never rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using MvvmCross;
using MvvmCross.IoC;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class SolvonixStaticDataService : ISolvonixStaticDataService
    {
        private readonly ISolvonixStaticDataClient _solvonixStaticDataClient;
        private readonly ISolvonixClient _client;
        private readonly StaticDataStore _staticDataStore;

        public StaticData StaticData { get; private set; }
        public bool IsUserLoggedIn { get; private set; }

        /// <summary>
        /// Used both as the store key and as the Id written onto fetched data, so GetById finds
        /// what FetchRemoteDataTask upserted.
        /// </summary>
        private const string _staticDataId = "_staticDataId";
        IEventTimingService _eventTimingService;

        public SolvonixStaticDataService(ISolvonixClient client, ISolvonixStaticDataClient solvonixStaticDataClient,
            StaticDataStore store, IEventTimingService eventTimingService)
        {
            _client = client;
            _solvonixStaticDataClient = solvonixStaticDataClient;
            _staticDataStore = store;
            _eventTimingService = eventTimingService;
            StaticData = ResourceUtility.GetBundledStaticDataFromText();
        }

        #region GetAndFetchLatests
        /// <summary>
        /// The fetch task is already running when it arrives here, because callers invoke the
        /// client method to build the argument, and the lambda only awaits it. Akavache can emit a
        /// cached value and then the fetched one, so onFetchedAction may run twice. Any error
        /// invokes it once with default(T), and completion does nothing.
        /// </summary>
        private void GetAndFetchLatest<T>(string key, Task<T> fetchFunc, Action<T> onFetchedAction)
        {

            BlobCache.Secure.GetAndFetchLatest(key, async () =>
            {
                return await fetchFunc;
            }).Subscribe((result) => { onFetchedAction?.Invoke(result); },
                     (error) => { onFetchedAction?.Invoke(default(T)); },
                     () => { });
        }

        public void GetPetTypesListAsync(Action<List<StaticDataObject>> onFetchedAction)
        {
            GetAndFetchLatest("pet-types", _solvonixStaticDataClient.GetPetTypesListAsync(), onFetchedAction);
        }

        public void GetLinksAsync(Action<List<StaticDataObject>> onFetchedAction)
        {
            GetAndFetchLatest("links", _solvonixStaticDataClient.GetLinksAsync(), onFetchedAction);
        }

        public void GetPLPSortsAsync(Action<List<StaticDataObject>> onFetchedAction)
        {
            GetAndFetchLatest("sorts", _solvonixStaticDataClient.GetPLPSortsAsync(), onFetchedAction);
        }

        public void GetBreedsAsync(Action<List<StaticDataObject>> onFetchedAction)
        {
            GetAndFetchLatest("breeds", _solvonixStaticDataClient.GetBreedsAsync(), onFetchedAction);
        }

        public void GetBreedsByTypeAsync(string petType, Action<List<StaticDataObject>> onFetchedAction)
        {
            // Builds a separate cache key for each pet type, so one type's breeds never overwrite
            // another's.
            GetAndFetchLatest($"breeds/{petType}", _solvonixStaticDataClient.GetBreedsByTypeAsync(petType), onFetchedAction);
        }

        public void GetRDCadenceOptionsAsync(Action<List<StaticDataObject>> onFetchedAction)
        {
            GetAndFetchLatest("rd-cadences", _solvonixStaticDataClient.GetRDCadenceOptionsAsync(), onFetchedAction);
        }

        public void GetConfigFieldsAsync(Action<StaticDataConfigInfo> onFetchedAction)
        {
            GetAndFetchLatest("config-fields", _solvonixStaticDataClient.GetConfigFieldsAsync(), onFetchedAction);

        }
        #endregion

        #region GetStaticData
        public async Task UpdateStaticDataAsync(bool usePreviouslyCachedData = false)
        {
            try
            {
                string eTag = "";
                // Reads the store only when cached data is allowed, so with the default false the
                // else branch always runs and the caller waits for a remote fetch.
                StaticData existingData = usePreviouslyCachedData ? 
                    await _staticDataStore.GetById(_staticDataId) : 
                    null;
                
                if (existingData != null)
                {
                    eTag = existingData.Etag;
                    StaticData = existingData;
                    // Not awaited, so the method returns at once with the stored data in place
                    // while the refresh runs; FetchRemoteDataTask catches its own exceptions.
                    FetchRemoteDataTask(eTag);
                }
                else if (usePreviouslyCachedData && StaticData != null)
                {
                    eTag = StaticData.Etag;
                    FetchRemoteDataTask(eTag);
                }
                else
                {
                    await FetchRemoteDataTask(eTag);
                }
            }
            catch (Exception e)
            {
                // Exceptions are swallowed, and they are logged only when an IoC provider exists
                // and an ILogger resolves.
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    Dictionary<string, string> logParams = new Dictionary<string, string>()
                    {
                        {"file_name", "SolvonixStaticDataService"},
                        {"method_name", "UpdateStaticDataAsync"},
                        {"ExceptionMessage", e.Message },
                    };
                    logger?.Error(e, logParams);
                }
            }
        }

        public async Task FetchRemoteDataTask(string eTag)
        {
            try
            {
                _eventTimingService.StartTimingEvent("Load Static Data");
                // Goes through the client's own SolvonixStaticDataClient property, not the
                // separately injected _solvonixStaticDataClient.
                var data = await _client?.SolvonixStaticDataClient?.GetStaticDataAsync(eTag);

                // A null response leaves both StaticData and the stored copy as they were.
                if (data != null)
                {
                    data.Id = _staticDataId;
                    StaticData = data;
                    await _staticDataStore?.UpsertAsync(data);
                }

            }
            catch (Exception e)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    Dictionary<string, string> logParams = new Dictionary<string, string>()
                    {
                        {"file_name", "SolvonixStaticDataService"},
                        {"method_name", "FetchRemoteDataTask"},
                        {"ExceptionMessage", e.Message },
                    };
                    logger?.Error(e, logParams);
                }
            }
            finally
            {
                // Runs on success and on failure, so every started timing event is stopped.
                _eventTimingService.StopTimingEvent("Load Static Data");
            }
        }

        public Task ClearStaticDataAsync()
        {
            // Removes only the persisted copy, and the in-memory StaticData stays as it is until
            // the next update.
            return _staticDataStore.DeleteAsync(_staticDataId);
        }
        #endregion

    }
}
