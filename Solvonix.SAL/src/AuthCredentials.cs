/*
 * Supplies the OAuth token endpoint, resource client id and a list of name/value pairs for each
 * named environment, plus an empty set. Instances come only from the static properties or from
 * WithOAuthUrl, because the constructor and every setter are private. Each environment property
 * builds a new instance on every read but hands it the same static pair list, so all instances for
 * one environment, and any copy made by WithOAuthUrl, share that list.
 */
using System.Collections.Generic;

namespace Solvonix.SAL
{
 public class AuthCredentials
    {
        public string OAuthUrl { get; private set; }

        public string ResourceClientId { get; private set; }

        /// <summary>
        /// Name/value pairs for the token request. No method in this class copies the list, so
        /// adding or removing a pair through one instance changes it for every instance that shares
        /// the list.
        /// </summary>
        public List<KeyValuePair<string, string>> OAuthHeaders { get; private set; }

        /// <summary>
        /// Stores the arguments as given, with no null checks and no copying.
        /// </summary>
        private AuthCredentials(string oAuthUrl, string resourceClientId, List<KeyValuePair<string, string>> oAuthHeaders)
        {
            OAuthUrl = oAuthUrl;
            OAuthHeaders = oAuthHeaders;
            ResourceClientId = resourceClientId;
        }

        /// <summary>
        /// The same credentials against another token endpoint.
        /// </summary>
        public AuthCredentials WithOAuthUrl(string oAuthUrl)
        {
            // Keeps the resource client id and the same pair list object and changes only the
            // endpoint; the instance it is called on is left as it was.
            return new AuthCredentials(oAuthUrl, ResourceClientId, OAuthHeaders);
        }

        public static AuthCredentials Empty
        {
            // Unlike the environment properties, this creates a fresh empty list on each read, so
            // changes to its pairs never reach another instance.
            get { return new AuthCredentials(string.Empty, "", new List<KeyValuePair<string, string>>()); }
        }

        public static AuthCredentials DEV
        {
            get { return new AuthCredentials("https://dev.mobile-nonprod.vendor.example/token", "YOUR_NONPROD_RESOURCE_CLIENT_ID", DEV_Keys); }
        }

        public static AuthCredentials FT1
        {
            get { return new AuthCredentials("https://ft1.mobile-nonprod.vendor.example/token", "YOUR_NONPROD_RESOURCE_CLIENT_ID", FT1_Keys); }
        }
        public static AuthCredentials FT2
        {
            get { return new AuthCredentials("https://ft2.mobile-nonprod.vendor.example/token", "YOUR_NONPROD_RESOURCE_CLIENT_ID", FT2_Keys); }
        }

        /// <summary>
        /// PF2, PRD and PRO use the prod resource client id, while DEV, FT1 and FT2 use the nonprod
        /// one.
        /// </summary>
        public static AuthCredentials PF2
        {
            get { return new AuthCredentials("https://pf2.mobile-nonprod.vendor.example/token", "YOUR_PROD_RESOURCE_CLIENT_ID", PF2_Keys); }
        }

        public static AuthCredentials PRD
        {
            get { return new AuthCredentials("https://prd.mobile-prod.vendor.example/token", "YOUR_PROD_RESOURCE_CLIENT_ID", PRD_Keys); }
        }
        public static AuthCredentials PRO
        {
            get { return new AuthCredentials("https://prd-pca.vendor-edge.example/token", "YOUR_PROD_RESOURCE_CLIENT_ID", PRO_Keys); }
        }

        /// <summary>
        /// Each environment's list holds the same four pairs in the same order: the OAuth 2.0
        /// client-credentials grant type, a client id, a client secret and a redirect_uri. These
        /// static fields are initialized before any static property above can be read.
        /// </summary>
        private static List<KeyValuePair<string, string>> DEV_Keys = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("grant_type", "client_credentials"),
            new KeyValuePair<string, string>("client_id", "YOUR_NONPROD_CLIENT_ID"),
            new KeyValuePair<string, string>("client_secret", "YOUR_NONPROD_CLIENT_SECRET"),
            new KeyValuePair<string, string>("redirect_uri", "")

        };

        private static List<KeyValuePair<string, string>> FT1_Keys = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("grant_type", "client_credentials"),
            new KeyValuePair<string, string>("client_id", "YOUR_NONPROD_CLIENT_ID"),
            new KeyValuePair<string, string>("client_secret", "YOUR_NONPROD_CLIENT_SECRET"),
            new KeyValuePair<string, string>("redirect_uri", "")

        };

        private static List<KeyValuePair<string, string>> FT2_Keys = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("grant_type", "client_credentials"),
            new KeyValuePair<string, string>("client_id", "YOUR_NONPROD_CLIENT_ID"),
            new KeyValuePair<string, string>("client_secret", "YOUR_NONPROD_CLIENT_SECRET"),
            new KeyValuePair<string, string>("redirect_uri", "")

        };

        /// <summary>
        /// From here on the lists carry the prod client id and secret, and the three lists above
        /// carry the nonprod ones.
        /// </summary>
        private static List<KeyValuePair<string, string>> PF2_Keys = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("grant_type", "client_credentials"),
            new KeyValuePair<string, string>("client_id", "YOUR_PROD_CLIENT_ID"),
            new KeyValuePair<string, string>("client_secret", "YOUR_PROD_CLIENT_SECRET"),
            new KeyValuePair<string, string>("redirect_uri", "")
        };

        private static List<KeyValuePair<string, string>> PRD_Keys = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("grant_type", "client_credentials"),
            new KeyValuePair<string, string>("client_id", "YOUR_PROD_CLIENT_ID"),
            new KeyValuePair<string, string>("client_secret", "YOUR_PROD_CLIENT_SECRET"),
            new KeyValuePair<string, string>("redirect_uri", "")
        };

        private static List<KeyValuePair<string, string>> PRO_Keys = new List<KeyValuePair<string, string>>()
        {
            new KeyValuePair<string, string>("grant_type", "client_credentials"),
            new KeyValuePair<string, string>("client_id", "YOUR_PROD_CLIENT_ID"),
            new KeyValuePair<string, string>("client_secret", "YOUR_PROD_CLIENT_SECRET"),
            new KeyValuePair<string, string>("redirect_uri", "")
        };
    }
}
