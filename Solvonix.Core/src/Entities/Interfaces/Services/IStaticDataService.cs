using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Vet;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Reads name/value files and config fields from static data URLs. GetLinksAsync and
    /// GetPetTypesAsync take no URL, so their source is chosen inside the implementation.
    /// </summary>
    public interface IStaticDataService
    {
        /// <summary>
        /// Gets a list of name, value pairs from a Static Data file hosted in S3.
        /// </summary>
        /// <param name="url">S3 file path</param>
        /// <returns>list of static data objects</returns>
        Task<List<StaticDataObject>> GetStaticData(string url);
        /// <summary>
        /// Gets the config fields from a Static Data file hosted in S3.
        /// </summary>
        /// <param name="url">S3 file path</param>
        /// <returns>static data config fields</returns>
        Task<StaticDataConfigFields> GetStaticDataConfigFields(string url);

        /// <summary>
        /// Gets a payment links (DCM, Financing, etc.) from Static Data
        /// </summary>
        /// <returns>List of StaticDataObjects</returns>
        Task<List<StaticDataObject>> GetLinksAsync();

        /// <summary>
        /// Gets the available pet types from Static Data.
        /// </summary>
        Task<List<StaticDataObject>> GetPetTypesAsync();
    }
}
