/*
 * Forwards complete-care requests to the remote complete-care client. Only
 * GetCompleteResponseAsync adds anything: it publishes the fetched response as a
 * CompleteCareChangedMessage, so subscribers see each new result. The other calls return the
 * client's task unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class CompleteCareService : ICompleteCareService
    {
        readonly ISolvonixClient _solvonixClient;
        readonly IMvxMessenger _messenger;

        public CompleteCareService(ISolvonixClient solvonixClient, IMvxMessenger mvxMessenger)
        {
            _messenger = mvxMessenger;
            _solvonixClient = solvonixClient;
        }
        public Task<List<CompleteCarePet>> GetCompleteCareAsync()
        {
            return _solvonixClient.CompleteCareClient.GetCompleteCareAsync();
        }

        /// <summary>
        /// The message is published only after the fetch succeeds. If the fetch throws, nothing is
        /// published.
        /// </summary>
        public async Task<CompleteCareResponse> GetCompleteResponseAsync(Coordinates currentLocation)
        {
            var res = await _solvonixClient.CompleteCareClient.GetCompleteCareResponseAsync(currentLocation);
            _messenger.Publish(new CompleteCareChangedMessage(this, res));
            return res;
        }



        public Task<CompleteCareStatus> GetCompleteCareStatusAsync()
        {
            return _solvonixClient.CompleteCareClient.GetCompleteCareStatusAsync();
        }

        public Task DismissAlert(string completeCareSubCategoryId, string lastTransactionDate)
        {
            return _solvonixClient.CompleteCareClient.DismissAlert(completeCareSubCategoryId, lastTransactionDate);
        }
    }
}
