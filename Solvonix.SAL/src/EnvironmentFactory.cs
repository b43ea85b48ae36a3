using System;

namespace Solvonix.SAL
{
    /// <summary>
    /// Builds the configuration of a named environment (DEV, FT1, FT2, PF2, PRD, PRO). When the
    /// environment variable SOLVONIX_API_URL is set, the API, token, place-search and image-upload
    /// URLs point at that server instead (and the payment gateway gets a shared secret of its own).
    /// </summary>
    public class EnvironmentFactory : BaseEnvironmentFactory
    {
        public const string ApiUrlVariable = "SOLVONIX_API_URL";

        public override IApiConfiguration CreateConfiguration(string environment)
        {
            var environments = new ApiEnvironments();
            IApiConfig config;
            switch (environment)
            {
                case "DEV": config = environments.DEV; break;
                case "FT1": config = environments.FT1; break;
                case "FT2": config = environments.FT2; break;
                case "PF2": config = environments.PF2; break;
                case "PRD": config = environments.PRD; break;
                case "PRO": config = environments.PRO; break;
                default: throw new ArgumentOutOfRangeException(nameof(environment), environment, null);
            }

            var url = Environment.GetEnvironmentVariable(ApiUrlVariable)?.TrimEnd('/');
            if (string.IsNullOrEmpty(url))
                return new APIConfiguration(config);

            // The payment gateway there takes any shared secret; the tree holds only a placeholder, which is not hex.
            var eps = config.FenviviaConfig;
            var fenvivia = new WebEPSConfig(eps.WebEpsCompanyNumber, eps.WebEpsStoreNumber, eps.WebEpsApiKey,
                Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32)));
            return new APIConfiguration(new ApiConfig(url, config.AssetBucketUrl, config.WagUrl, config.Headers,
                config.AuthCredentials.WithOAuthUrl(url + "/token"), config.IsOnPremUrl, fenvivia))
            {
                GoogleApiUrl = new ApiConfig(url + "/maps/api/place/autocomplete/json", null, null, null, AuthCredentials.Empty, false, null),
                UserGeneratedContentUrl = new ApiConfig(url + "/ugc/image", null, null, null, AuthCredentials.Empty, false, null)
            };
        }
    }
}
