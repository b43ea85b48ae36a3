/*
 * Declares lookups of static reference data: links, pet types, PLP sorts, breeds and two sets of
 * RD cadence options. Each of these comes back as a list of StaticDataObject, alongside config
 * fields and a single sort found by title.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Product;

namespace Solvonix.Core.Entities.Interfaces.Repositories
{
    public interface IStaticDataRepository
    {
        Task<List<StaticDataObject>> GetLinksAsync();

        Task<List<StaticDataObject>> GetPetTypesListAsync();

        Task<List<StaticDataObject>> GetPLPSortsAsync();

        Task<List<StaticDataObject>> GetBreedsAsync();

        Task<List<StaticDataObject>> GetRDCadenceOptionsAsync();

        Task<List<StaticDataObject>> GetRDCheckOutCadenceOptionsAsync();

        Task<StaticDataConfigFields> GetConfigFieldsAsync();

        /// <summary>
        /// Returns one StaticDataObject rather than a list, selected by the given title string.
        /// </summary>
        Task<StaticDataObject> GetSortByTitleAsync(string title);
    }
}
