/*
 * Declares asynchronous storage of objects by string id; each call takes cachedInMemory, which
 * defaults to true, and T needs a parameterless constructor.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface ISecureAccessTokenStorageProvider
    {
        Task<T> RetrieveSecureObject<T>(string id, bool cachedInMemory = true) where T : new();
        Task StoreSecureObject<T>(string id, T obj, bool cachedInMemory = true) where T : new();
        Task RemoveSecureObject(string id, bool cachedInMemory = true);
    }
}
