/*
 * Forwards clinic and clinic-vet queries to the VeterinarianClient of the injected client.
 * queryParams defaults to null and is passed through as is.
 */
using System.Threading.Tasks;

using Solvonix.DataObjects;
using Solvonix.SAL;


namespace Solvonix.Core
{
    public class VeterinarianService : IVeterinarianService
    {
        Solvonix.SAL.ISolvonixClient _client;
        ILogger _logger;

        public VeterinarianService(Solvonix.SAL.ISolvonixClient client, ILogger logger)
        {
            _client = client;
            _logger = logger;
        }

        public Task<VetItemsResponse> GetClinicsAsync(QueryParameters queryParams)
        {
            return _client.VeterinarianClient.GetClinicsAsync(queryParams);
        }

        public Task<ItemsResponse<Veterinarian>> GetClinicVetsAsync(int clientId, QueryParameters queryParams = null)
        {
            return _client.VeterinarianClient.GetClinicVetsAsync(clientId, queryParams);
        }
    }
}
