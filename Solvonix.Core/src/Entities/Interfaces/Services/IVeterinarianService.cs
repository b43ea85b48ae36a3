using Solvonix.Core.Entities.Models.Shop.Vet;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Service support for retrieving veterinary clinics and hospital information
    /// </summary>
    public interface IVeterinarianService
    {
        /// <summary>
        /// Gets available clinics from a search string
        /// </summary>
        /// <returns>A list of veterinary clinics/hospitals which contain the query string</returns>
        Task<VetClinicResponse> GetClinicsAsync(string searchString, bool isIncludeAll, bool isInternalHospital = false);
    }
}
