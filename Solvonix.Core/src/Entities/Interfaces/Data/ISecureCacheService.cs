using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Data
{
	/// <summary>
	/// Async storage for secrets.
	/// </summary>
	public interface ISecureCacheService
	{
		/// <summary>
		/// Save secure item for given key.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="item">Item.</param>
		Task StoreAsync(string key, object item);

		/// <summary>
		/// Retrieves the item for the given key.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="key">Key.</param>
		Task<T> RetrieveAsync<T>(string key) where T : new();

		/// <summary>
		/// Removes the item for the given key.
		/// </summary>
		/// <param name="key">Key.</param>
		Task RemoveAsync(string key);
	}
}
