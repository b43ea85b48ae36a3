/*
 * Passes an address query to the client's Google client and returns only the Predictions list from
 * its result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class GoogleApiService : IGoogleApiService
    {
        readonly ISolvonixClient _client;

        public GoogleApiService(ISolvonixClient client)
        {
            _client = client;
        }

        public async Task<List<Prediction>> GetGoogleGeocodeResultsAsync(string addressQuery)
        {
            var result = await _client.GoogleClient.GetGoogleGeocodeResultsAsync(addressQuery);
            // Any other data in the response is dropped here.
            return result.Predictions;
        }
    }
}
