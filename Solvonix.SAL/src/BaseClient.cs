/*
 * Shared base for service clients that holds the configuration, the secure token storage and the
 * HTTP handler provider. Its constructor creates a separate OAuthRestClient for each client
 * instance, with the configured default timeout. Derived classes make their requests through
 * Client and reach stored tokens through SecureStorage.
 */
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public abstract class BaseClient : IClient
    {
        protected readonly IRestClient Client;
        protected readonly IApiConfiguration Configuration;
        protected readonly ISecureAccessTokenStorageProvider SecureStorage;
        protected readonly IHttpClientHandlerProvider HttpClientProvider;

        protected BaseClient(IApiConfiguration configuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider)
        {
            Configuration = configuration;
            SecureStorage = secureStorage;
            var apiConfig = configuration.APIConfiguration;
            Client = new OAuthRestClient(apiConfig, secureStorage, uniqueClientIdProvider, httpClientProvider, configuration.DefaultTimeout)
            {
                DefaultTimeout = configuration.DefaultTimeout
            };
            HttpClientProvider = httpClientProvider;
        }

        /// <summary>
        /// This is the same Sanitize call that the session check makes before it requests a client
        /// token.
        /// </summary>
        public void InvalidateTokens() => Client.Sanitize(); 

        public string AssetBucketUrl => Configuration.APIConfiguration.AssetBucketUrl;
    }
}
