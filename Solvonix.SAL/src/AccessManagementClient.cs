/*
 * Account and session operations against the access-management service, built on the shared REST
 * client and secure storage from the base classes. LoginAsync, CheckUserLoggedInAsync,
 * UpdatePasswordAsync and UpdateEmailAsync all read or write one UserSession, stored under the
 * configured OAuthUrl as its key, so a change made by one is seen by the others. LoginAsync puts a
 * user session there, and CheckUserLoggedInAsync later refreshes it or replaces it with a client
 * token. The other methods each build one HTTP request relative to Client.BaseUrl and report
 * success from the response status code.
 */
using Newtonsoft.Json;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using MvvmCross;

namespace Solvonix.SAL
{
    public class AccessManagementClient : BaseDynamicClient, IAccessManagementClient, IWCTokenClient
    {
        /// <summary>
        /// Resolved from the MvvmCross container on first use rather than at construction, so the
        /// analytics service only has to be registered by the time a login or session check runs.
        /// </summary>
        private readonly Lazy<IUpdateAnalyticsIdService> _updateAnalyticsIdService =
            new Lazy<IUpdateAnalyticsIdService>(() => Mvx.IoCProvider.Resolve<IUpdateAnalyticsIdService>());

        public AccessManagementClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) :
            base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
        }

        /// <summary>
        /// Copied into Client.RequiresAuth by the base constructor.
        /// </summary>
        protected override bool RequiresAuth => true;
        /// <summary>
        /// The base constructor picks one of these two paths using IsOnPremUrl and appends it to
        /// the configured Url; for example the cloud case gives "{Url}/accessmanagement/".
        /// </summary>
        public override string Url_OnPrem => "accessmanagement-cfa-exp-api/v1/";
        public override string Url_OnCloud => "accessmanagement/";
        
        /// <summary>
        /// Does a password-grant token request at the OAuth URL rather than at BaseUrl, then saves
        /// the returned session so that later session checks treat the user as logged in.
        /// </summary>
        public async Task LoginAsync(string username, string password, bool tryMergeCart = false)
        {
             var uriBuilder = new UriBuilder(Configuration.APIConfiguration.AuthCredentials.OAuthUrl);
             var requestMessage = new HttpRequestMessage
             {
                 Method = HttpMethod.Post,
                 RequestUri = uriBuilder.Uri
             };

            var keyvalues = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("client_id", Configuration.APIConfiguration.AuthCredentials.ResourceClientId),
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>("username", username),
                new KeyValuePair<string, string>("password", password),
                new KeyValuePair<string, string>("AuthType", "ManualLogin"),
                new KeyValuePair<string, string>("mergeCart", tryMergeCart ? "true" : "false"),
            };
            // The credentials are sent as a form-encoded body, not as JSON like the other requests
            // in this class.
            requestMessage.Content = new FormUrlEncodedContent(keyvalues);

            var response = await Client.RequestAsync<UserSession>(requestMessage);

            // Username and password are copied into the saved session because
            // CheckUserLoggedInAsync counts a session as a logged-in user only when both are
            // non-empty.
            response.Data.LastUpdated = DateTime.UtcNow;
            response.Data.Username = username;
            response.Data.Password = password;
            // LoggedInUserTokenType reads this value back from storage.
            response.Data.AuthTokenType = AuthTokenType.User;

            _updateAnalyticsIdService.Value.UpdateAnalyticsId(response.Data.ClientAnalyticsId);

            // Saving under OAuthUrl replaces any earlier session, including a client-token
            // session, for every reader that uses this key.
            await SecureStorage.StoreSecureObject(Configuration.APIConfiguration.AuthCredentials.OAuthUrl, response.Data, true);
        }

        // If the passed in email exists, there will be a 200 returned, otherwise 204
        public async Task<bool> LookupEmailAsync(string email)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            uriBuilder.AppendUrlSegment("/accounts");
            uriBuilder.AppendQueryParameter("uid", email);

            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = uriBuilder.Uri,
            };

            var response = await Client
                .RequestAsync(requestMessage)
                .ConfigureAwait(false);

            // Any status other than 200, including 204, gives false.
            return response.StatusCode == HttpStatusCode.OK;
        }

        public async Task<Address> PostRegistationRequestAsync(UserRegistrationRequest request, bool validationOverride)
        {
            // bool.ToString gives "True" or "False", so lowercasing sends "true" or "false".
            var validationOverrideStr = validationOverride.ToString().ToLower();

            var uriBuilder = new UriBuilder(Client.BaseUrl);
            uriBuilder.AppendUrlSegment("/accounts");
            uriBuilder.AppendQueryParameter("validationOverride", validationOverrideStr);
            // CameFrom should not be included when sent as null
            if (!string.IsNullOrEmpty(request.CameFrom))
            {
                uriBuilder.AppendQueryParameter("cameFrom", request.CameFrom);
            }

            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = uriBuilder.Uri,
                Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"),
            };

            // There will either be a 201 with body and added to wallet, or no content and only added to auth store
            var response = await Client.RequestAsync<Address>(requestMessage, false);
            // Gives back whatever Data the response holds, which may be empty when the service
            // adds the user only to the auth store.
            return response.Data;
        }

        public async Task<bool> UpdatePasswordAsync(string newPassword)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            uriBuilder.AppendUrlSegment("/accounts/self/password");

            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = uriBuilder.Uri,
                Content = new StringContent(JsonConvert.SerializeObject(newPassword), Encoding.UTF8, "application/json"),
            };

            var response = await Client
                .RequestAsync(requestMessage)
                .ConfigureAwait(false);

            // Only 204 counts as success; any other status leaves storage unchanged and returns
            // false.
            var success = response.StatusCode == HttpStatusCode.NoContent;

            if (success)
            {
                // The saved session is changed only after the server has confirmed the change, so
                // a failed update never overwrites the stored credential.
                var authToken = await SecureStorage.RetrieveSecureObject<UserSession>(Configuration.APIConfiguration.AuthCredentials.OAuthUrl, true).ConfigureAwait(false);

                if (authToken != null)
                {
                    // Keeping the stored password current matters because CheckUserLoggedInAsync
                    // passes this session to the token refresh.
                    authToken.Password = newPassword;
                    await SecureStorage.StoreSecureObject(Configuration.APIConfiguration.AuthCredentials.OAuthUrl, authToken, true);

                }
            }

            return success;
        }

        public async Task<bool> UpdateEmailAsync(string newEmail)
        {        

            var uriBuilder = new UriBuilder(Client.BaseUrl);
            uriBuilder.AppendUrlSegment("/accounts/self/uid");

            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = uriBuilder.Uri,
                Content = new StringContent(JsonConvert.SerializeObject(newEmail), Encoding.UTF8, "application/json"),
            };

            var response = await Client
                .RequestAsync(requestMessage)
                .ConfigureAwait(false);

            var success = response.StatusCode == HttpStatusCode.NoContent;

            if (success)
            {
                var authToken = await SecureStorage.RetrieveSecureObject<UserSession>(Configuration.APIConfiguration.AuthCredentials.OAuthUrl, true).ConfigureAwait(false);

                if (authToken != null)
                {
                    // Same pattern as UpdatePasswordAsync: only a 204 changes the saved session's
                    // Username, and only when a session is found.
                    authToken.Username = newEmail;
                    await SecureStorage.StoreSecureObject(Configuration.APIConfiguration.AuthCredentials.OAuthUrl, authToken, true);

                }
            }

            return success;
        }

        /// <summary>
        /// Takes one of three paths. A session with username and password is a logged-in user: it
        /// is refreshed if expired and the method returns true. A missing or expired session
        /// without credentials is swapped for a fresh client token and the method returns false. A
        /// still-valid session without credentials is kept as it is and the method returns false.
        /// </summary>
        public async Task<bool> CheckUserLoggedInAsync(bool autoTokenRefresh = false, Action<string> completionHandler = null)
        {
            bool returnValue = false;
            var credentials = Configuration.APIConfiguration.AuthCredentials;

           
            var authToken = await SecureStorage.RetrieveSecureObject<UserSession>(credentials.OAuthUrl, cachedInMemory: true)
                .ConfigureAwait(false);

            // Has the user logged in?
            if (authToken != null && !string.IsNullOrEmpty(authToken.Username) && !string.IsNullOrEmpty(authToken.Password))
            {
                // Check for token expiration
                if (!authToken.IsValid())
                {
                    // Validate token expiration
                    authToken = await Client.RefreshResourceTokenAsync(authToken, autoTokenRefresh)
                                            .ConfigureAwait(false);

                    // A null result from the refresh means the user session could not be renewed,
                    // so the method throws instead of quietly dropping to anonymous access.
                    if (authToken != null)
                    {
                        //Cache to local storage
                        authToken.LastUpdated = DateTime.UtcNow;
                        await SecureStorage.StoreSecureObject(credentials.OAuthUrl, authToken, true)
                                           .ConfigureAwait(false);

                        returnValue = true;
                    }
                    else
                    {
                        var properties = new Dictionary<string, string>
                                             {
                                                 { "Calling Method", nameof(CheckUserLoggedInAsync) },
                                                 { "StackTrace", Environment.StackTrace},
                                                 { "authToken token has value", (authToken != null).ToString()},
                                                 { "Access token status ", (string.IsNullOrEmpty(authToken?.AccessToken ?? string.Empty)).ToString()}
                                             };
                        throw new InvalidSessionCredentialsException(properties);
                    }
                }
                // Also covers a user session that was still valid and needed no refresh.
                returnValue = true;
            }
            // User is not logged in and auth token is invalid
            else if (authToken == null || !authToken.IsValid())
            {
                // Client state is cleared before a new client token is requested.
                Client.Sanitize();

                authToken = await Client.RefreshClientTokenAsync()
                                        .ConfigureAwait(false);

                authToken.LastUpdated = DateTime.UtcNow;
                await SecureStorage.StoreSecureObject(credentials.OAuthUrl, authToken, true)
                                   .ConfigureAwait(false);

                returnValue = false;
            }

            // Runs on every path that does not throw, so the analytics id follows whichever
            // session is now saved.
            _updateAnalyticsIdService.Value.UpdateAnalyticsId(authToken.ClientAnalyticsId);

            // The handler gets the username only when the method returns true, otherwise null.
            completionHandler?.Invoke(returnValue ? authToken.Username : null);

            return returnValue;
        }

        public async Task<bool> PartnerLoginAsync(string partnerId, string password)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            uriBuilder.AppendUrlSegment("/users/self/partner-sign-in");

            // Newtonsoft serializes the anonymous type with the property names PartnerId and
            // Password as written.
            var newModel = new {PartnerId = partnerId, Password = password};

            var requestMessage = new HttpRequestMessage
            {
                Method = HttpMethod.Post,
                RequestUri = uriBuilder.Uri,
                Content = new StringContent(JsonConvert.SerializeObject(newModel), Encoding.UTF8, "application/json"),
            };

            var response = await Client.RequestAsync(requestMessage);

            // Only 204 gives true; this call does not read or write the saved session.
            return response.StatusCode == HttpStatusCode.NoContent;
        }

        /// <summary>
        /// Returns the request task without awaiting it, so the caller sees completion and any
        /// request failure when it awaits.
        /// </summary>
        public Task PasswordResetAsync(string email)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            uriBuilder.AppendUrlSegment("/accounts/password");

            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Put,
                RequestUri = uriBuilder.Uri
            };

            RequestUtils.AddJsonContent(request, email);

            return Client.RequestAsync(request, false);
        }

        public Task RefreshTokensAsync()
        {
            return Client.RefreshTokensAsync();
        }

        public async Task<AuthTokenType> LoggedInUserTokenType()
        {
            var userSession =
                await SecureStorage.RetrieveSecureObject<UserSession>(
                    Configuration.APIConfiguration.AuthCredentials.OAuthUrl, true).ConfigureAwait(false);
	
            // Gives back the type saved with the session, which is User after LoginAsync.
            return userSession.AuthTokenType;
        }
    }
}
