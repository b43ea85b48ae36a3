/*
 * Adapts the complete-care service to the repository interface: each method awaits a single
 * service call and returns its result unchanged. Latitude and longitude reach the service as
 * given, including null, and nothing is cached or transformed at this layer.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.CompleteCare;

namespace Solvonix.Core.Entities.Implementations.Repositories
{
    using ICompleteCareService = Solvonix.Core.Entities.Interfaces.Services.ICompleteCareService;
    public class CompleteCareServiceRepository : ICompleteCareServiceRepository
    {
        private readonly ICompleteCareService _completeCareService;
        public CompleteCareServiceRepository(ICompleteCareService completeCareService)
        {
            _completeCareService = completeCareService;
        }

        public async Task<CompleteCareResponse> GetCompleteCareAsync(string url, double? latitude, double? longitude,
            bool forceRefresh = false, bool usePreviouslyCachedData = true)
        {
            // Coordinates are forwarded as they arrive, so each call goes straight to the service.
            return await _completeCareService.GetCompleteCareResponseAsync(latitude, longitude);
        }

        public async Task<CompleteCareMembership> GetMembershipAsync(string url, bool forceRefresh = false, bool usePreviouslyCachedData = true)
        {
            return await _completeCareService.GetCompleteCareMembershipAsync();
        }
    }
}
