/*
 * Declares a clinic query and a query for the vets of one clinic, identified by an integer id.
 * Query parameters are required for clinics but optional for vets.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IVeterinarianService
    {
        Task<VetItemsResponse> GetClinicsAsync(QueryParameters queryParams);

        Task<ItemsResponse<Veterinarian>> GetClinicVetsAsync(int clinicId, QueryParameters queryParams = null);
    }
}
