/*
 * Pairs a store name with whether it came from an API call, plus the Store object retrieved.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
	public class GetStoreNameResult
	{
		public string Name
		{
			get;
			set;
		}

		public bool RetrievedFromApi
		{
			get;
			set;
		}

		public Store RetrievedStore
		{
			get;
			set;
		}
	}
}
