/*
 * Declares a key-value object store proxy: InitializeDatabase returns a bool for a named database,
 * and the other members get, insert, delete and list objects by key. Most calls take a
 * useSecureStore flag that defaults to false, but GetAllObjects, ClearLocalDataStore and
 * GetAndFetchLatest do not. Dispose is a plain method rather than IDisposable, so a using
 * statement will not call it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Data
{
	public interface ILocalDBProxy
    {
		bool InitializeDatabase(string databaseName);
		Task<IEnumerable<string>> GetAllKeys(bool useSecureStore = false);
		Task<T> GetObject<T>(string key, bool useSecureStore = false);
		Task<IEnumerable<T>> GetAllObjects<T>();
		Task ClearLocalDataStore();
		Task DeleteObject<T>(string key, bool useSecureStore = false);
		Task DeleteAllObjects<T>(bool useSecureStore = false);
		Task InsertObject<T>(string key, T objectToSave, bool useSecureStore = false);	
		IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc);
        void Dispose();
    }
}
