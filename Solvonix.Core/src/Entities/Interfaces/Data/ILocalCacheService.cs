/*
 * Declares a string-keyed cache for types that implement ICachedEntity: get one or all, upsert,
 * delete and clear per type, plus clearing the whole store. GetAndFetchLatest pairs a key with a
 * fetch function and returns an observable, in a single-entity form and a list form. UpsertAsync
 * takes a cacheLimit that defaults to -1, and EntityChangeStatus carries StoreEventMessage
 * arguments.
 */
using Solvonix.Core.Entities.Events.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Data
{
    using Solvonix.Core.Entities.Events.Data;
	public interface ILocalCacheService
	{
		event EventHandler<StoreEventMessage<ICachedEntity>> EntityChangeStatus;

		Task DeleteAsync<T>(string key) where T : ICachedEntity;
		Task DeleteAllAsync<T>() where T : ICachedEntity;
		Task<T> GetByIdAsync<T>(string key) where T : ICachedEntity;
		Task<List<T>> GetAllByIdAsync<T>(string key) where T : ICachedEntity;
		Task ClearCacheAsync<T>() where T : ICachedEntity;
		Task<List<T>> GetAllAsync<T>() where T : ICachedEntity;
		IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc)
			where T : ICachedEntity;
		IObservable<List<T>> GetAndFetchLatest<T>(string key,
			Func<Task<List<T>>> fetchFunc) where T : ICachedEntity;
		Task UpsertAsync<T>(T entity, int cacheLimit = -1) where T : ICachedEntity;
		Task ClearLocalDataStoreAsync();
	}
}
