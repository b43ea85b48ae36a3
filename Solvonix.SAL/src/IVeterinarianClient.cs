using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    /// <summary>
    /// Vet clinic lookup; query parameters pass through as supplied.
    /// </summary>
    public interface IVeterinarianClient : IWCTokenClient
    {
        Task<VetItemsResponse> GetClinicsAsync(Dictionary<string,object> queryParams);

        /// <summary>
        /// Retrieves a list of veterinarians for a given clinic identifier.
        /// </summary>
        /// <param name="clinicId">The unique identifier of the clinic for which to retrieve veterinarians.</param>
        /// <param name="queryParams">A dictionary of query parameters to customize the request.</param>
        /// <returns>An asynchronous task that resolves to an <see cref="ItemsResponse{T}"/> containing a list of <see
        /// cref="Veterinarian"/> objects associated with the specified clinic.</returns>
        Task<ItemsResponse<Veterinarian>> GetClinicVetsAsync(int clinicId, Dictionary<string, object> queryParams = null);
    }
}
