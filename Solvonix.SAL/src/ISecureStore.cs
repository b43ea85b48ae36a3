/*
 * Declares asynchronous store, retrieve and remove by string key; retrieved types need a
 * parameterless constructor.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface ISecureStore
    {
        Task StoreAsync(string key, object item);
        Task<T> RetrieveAsync<T>(string key)  where T : new();
        Task RemoveAsync(string key);
    }
}
