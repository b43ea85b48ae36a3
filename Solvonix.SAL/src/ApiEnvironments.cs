/*
 * Holds one ready-made API configuration per named environment, each built once when the holder is
 * created and then returned unchanged by its getter. Every entry pairs three URLs and a header
 * dictionary with that environment's AuthCredentials, a boolean and one WebEPSApi setting. Callers
 * pick an environment by property, so adding one means adding another property in the same shape.
 */
using System.Collections.Generic;

namespace Solvonix.SAL
{
    internal class ApiEnvironments : IApiEnvironments
    {
        /// <summary>
        /// The boolean argument is false in all six environments, and DEV is the only one using the
        /// SEPS_TEST set.
        /// </summary>
        public IApiConfig DEV { get; } = new ApiConfig("https://dev.api-nonprod.example", "https://images.example/admin-image-bucket-dev/", "https://webview.partner-stage01.example/", new Dictionary<string, string>
        {
            { "mule_client_id", "YOUR_MULE_CLIENT_ID" },
            { "mule_client_secret", "YOUR_MULE_CLIENT_SECRET" }
        }, AuthCredentials.DEV, false, WebEPSApi.SEPS_TEST); //This is the DEV endpoint

        /// <summary>
        /// FT1's dictionary has three keys while the others have two. FT1 shares its web view host
        /// and PROD_TEST with PF2.
        /// </summary>
        public IApiConfig FT1 { get; } = new ApiConfig("https://ft1.api-nonprod.example", "https://images.example/admin-image-bucket-ft1/", "https://webview.partner-stage01.example/", new Dictionary<string, string>
        {
            { "mule_client_id", "YOUR_MULE_CLIENT_ID" },
            { "mule_client_secret", "YOUR_MULE_CLIENT_SECRET" },
            { "bypass_maint_mode", "1" }//FT1 is the only falvor that can bypass maintenance mode
        }
            , AuthCredentials.FT1
            , false
            , WebEPSApi.PROD_TEST);

        /// <summary>
        /// FT2 alone uses its own web view host together with the RLS_TEST set.
        /// </summary>
        public IApiConfig FT2 { get; } = new ApiConfig("https://ft2.api-nonprod.example", "https://images.example/admin-image-bucket-ft2/", "https://webview.partner-qa01.example/", new Dictionary<string, string>
        {
            { "mule_client_id", "YOUR_MULE_CLIENT_ID" },
            { "mule_client_secret", "YOUR_MULE_CLIENT_SECRET" }
        }, AuthCredentials.FT2, false, WebEPSApi.RLS_TEST);

        public IApiConfig PF2 { get; } = new ApiConfig("https://pf2.api-nonprod.example", "https://images.example/admin-image-bucket-pf2/", "https://webview.partner-stage01.example/", new Dictionary<string, string>
        {
            { "mule_client_id", "YOUR_MULE_CLIENT_ID" },
            { "mule_client_secret", "YOUR_MULE_CLIENT_SECRET" }
        }, AuthCredentials.PF2, false, WebEPSApi.PROD_TEST);

        /// <summary>
        /// PRD and PRO both use PROD_PROD and the same web view host. PRO differs in its edge host
        /// and in an image path that does not follow the admin-image-bucket pattern the others use.
        /// </summary>
        public IApiConfig PRD { get; } = new ApiConfig("https://prd.api-prod.example", "https://images.example/admin-image-bucket-prd/", "https://webview.partner.example/", new Dictionary<string, string>
        {
            { "mule_client_id", "YOUR_MULE_CLIENT_ID" },
            { "mule_client_secret", "YOUR_MULE_CLIENT_SECRET" }
        }, AuthCredentials.PRD, false, WebEPSApi.PROD_PROD);

        public IApiConfig PRO { get; } = new ApiConfig("https://prd-edge.api-prod.example", "https://images.example/cloud-api-dev/", "https://webview.partner.example/", new Dictionary<string, string>
        {
            { "mule_client_id", "YOUR_MULE_CLIENT_ID" },
            { "mule_client_secret", "YOUR_MULE_CLIENT_SECRET" }
        }, AuthCredentials.PRO, false, WebEPSApi.PROD_PROD);
    }
}
