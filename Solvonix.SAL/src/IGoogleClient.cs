/*
 * Declares a single call that takes an address query string and returns a GooglePredictionResult.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Solvonix.SAL
{
    public interface IGoogleClient
    {
        Task<GooglePredictionResult> GetGoogleGeocodeResultsAsync(string addressQuery);
    }
}
