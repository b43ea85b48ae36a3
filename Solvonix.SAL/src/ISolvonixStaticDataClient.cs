using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    /// <summary>
    /// This is similar to the IStaticDataClient used by Solvonix.Combined in Xamarin APp, except it only deserializes JSON format per the orignal code
    /// </summary>
    public interface ISolvonixStaticDataClient : IWCTokenClient
    {
        /// <summary>
        /// Passing the last etag lets the server report unchanged data.
        /// </summary>
        Task<StaticData> GetStaticDataAsync(string etag);
        Task<List<StaticDataObject>> GetLinksAsync();
        Task<List<StaticDataObject>> GetPetTypesListAsync();
        Task<List<StaticDataObject>> GetPLPSortsAsync();
        Task<List<StaticDataObject>> GetBreedsAsync();
        /// <summary>
        /// Narrows breeds to one pet type.
        /// </summary>
        Task<List<StaticDataObject>> GetBreedsByTypeAsync(string petType);
        Task<List<StaticDataObject>> GetRDCadenceOptionsAsync();
        /// <summary>
        /// Returns configuration fields carried within the static data.
        /// </summary>
        Task<StaticDataConfigInfo> GetConfigFieldsAsync();
    }
}
