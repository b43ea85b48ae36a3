/*
 * Reads and sets the signed-in user's spa club state: an empty POST enrolls, and a GET reads
 * punches. The read never returns null; it substitutes an unenrolled record with empty lists.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.SAL;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public class SpaClubClient : BaseDynamicClient, ISpaClubClient
    {
        public SpaClubClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        public override string Url_OnPrem => "accountmanagement/users/self/spa-club/";

        public override string Url_OnCloud => "accountmanagement/users/self/spa-club/";

        protected override bool RequiresAuth => true;

        /// <summary>
        /// Posts no body and does not inspect the reply, so only a thrown error signals failure.
        /// </summary>
        public async Task EnrollAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            var request = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

            await Client.RequestAsync(request, false).ConfigureAwait(false);
        }

        public async Task<SpaClubPunchResponse> GetSpaClubPunches()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<SpaClubPunchResponse>(request, false).ConfigureAwait(false);

            // Covers both a null response and a response with null Data. The fallback has Enrolled
            // false and two empty lists, so callers can loop without null checks. A non-null Data
            // is returned as received, even if its lists are null.
            var data = response?.Data;
            if (data is null)
            {
                // allow defaults
                data = new SpaClubPunchResponse();
                data.Enrolled = false;
                data.PreviousCoupons = new List<SpaClubPunch>();
                data.Punches = new List<SpaClubPunch>();
            }

            return data;
        }
    }
}
