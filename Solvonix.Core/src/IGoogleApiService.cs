using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Service for managing Google Apis
    /// </summary>
    public interface IGoogleApiService
    {
        /// <summary>
        /// Returns place predictions for partial address text.
        /// </summary>
        Task<List<Prediction>> GetGoogleGeocodeResultsAsync(string addressQuery);
    }
}
