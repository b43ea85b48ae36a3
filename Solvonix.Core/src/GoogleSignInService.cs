using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    /// <summary>
    /// Wraps the Google sign-in endpoints; only GoogleSignOn writes a session to secure storage,
    /// and the other calls just return server values.
    /// </summary>
    public class GoogleSignInService : IGoogleSignInService
    {
        private readonly IWCSGoogleAuthClient _client;
        private readonly AuthCredentials _authCredentials;
        private readonly ISecureAccessTokenStorageProvider _authTokenStorageProvider;

        public GoogleSignInService(IApiConfiguration configuration, ISecureAccessTokenStorageProvider authTokenStorageProvider, IWCSGoogleAuthClient wcsGoogleAuthClient)
        {
            _client = wcsGoogleAuthClient;
            _authCredentials = configuration.APIConfiguration.AuthCredentials;
            _authTokenStorageProvider = authTokenStorageProvider;
        }

        /// <summary>
        /// Checks the google user async.
        /// </summary>
        /// <returns>The google user async.</returns>
        /// <param name="token">Token.</param>
        /// <param name="iOS">If set to <c>true</c> i os.</param>
        public async Task<GoogleActionType> CheckGoogleUserAsync(string token, bool iOS)
        {
            // Flags go to the server as the strings "true" and "false", not as booleans.
            var googleTokenResponse = new GoogleCheckUserRequest
            {
                GAuthToken = token,
                currentURL = "",
                IsGoogleOneTap = "false",
                IsFromiOS = iOS ? "true" : "false"
            };

            var response = await _client.CheckGoogleUserAsync(googleTokenResponse);

            // A null response and a response without ActionType both count as a rejected token and
            // throw, so the cast below never sees null.
            if (response?.ActionType == null)
            {
                throw new InvalidThirdPartySignInTokenException("Google");
            }

            return (GoogleActionType)(response?.ActionType);
        }

        /// <summary>
        /// Googles sign on and create account.
        /// </summary>
        /// <param name="email">Email.</param>
        /// <param name="token">Token.</param>
        /// <param name="iOS">If set to <c>true</c> i os.</param>
        public async Task GoogleSignOn(string email, string token, bool iOS, bool tryMergeCart = false)
        {
            var googleTokenResponse = new GoogleSignOnRequest
            {
                GAuthToken = token,
                LogonId = email,
                IsFromiOS = iOS ? "true" : "false",
                MergeCart = tryMergeCart ? "true" : "false",
            };

            var response = await _client.GoogleSignOnAsync(googleTokenResponse);

            //Get existing userSession if user was signed in previously using another account plus when we only receive message in this scenario....
            //'{"UserActivityCookie":null,"AuthenticationCookie":null,"WCToken":null,"WCTrustedToken":null,"ResponseMessage":"The external account is already registered with this store.","ExpiresIn1":null}'
            var userSession = await _authTokenStorageProvider.RetrieveSecureObject<UserSession>(_authCredentials.OAuthUrl, true);

            // Reusing the stored session keeps any fields that are not overwritten below.
            if (userSession == null)
            {
                userSession = new UserSession();
            }

            // Both tokens are joined with a colon, and null parts become empty. For example, "a"
            // and "b" give "a:b", and two nulls give ":".
            userSession.AccessToken = response.WCToken + ":" + response.WCTrustedToken;
            userSession.Username = email;
            userSession.Password = token; // this is just the google oauth token, not the actual account password
            userSession.UserActivityCookie = response.UserActivityCookie;
            userSession.AuthenticationCookie = response.AuthenticationCookie;
            userSession.AuthTokenType = AuthTokenType.Google;
            userSession.ExpiresIn = response.ExpiresIn;
            // Local time, not UTC.
            userSession.LastUpdated = DateTime.Now;

            // This uses the same key as the read above, so it replaces any earlier stored session.
            await _authTokenStorageProvider.StoreSecureObject(_authCredentials.OAuthUrl, userSession, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Connects the account.
        /// </summary>
        /// <param name="login">Login.</param>
        /// <param name="password">Password.</param>
        public async Task<string> ConnectAccount(string login, string password)
        {
            // Returns only the WCToken; nothing is stored in the session here.
            var connectAccountRequest = new GoogleConnectAccountRequest
            {
                LogonId = login,
                LogonPassword = password,
                FromPage = "connectAccount"
            };

            var response = await _client.GoogleConnectAccountAsync(connectAccountRequest);

            return response.WCToken;
        }

        /// <summary>
        /// Creates the account.
        /// </summary>
        /// <param name="firstName">First name.</param>
        /// <param name="lastName">Last name.</param>
        /// <param name="email">Email.</param>
        /// <param name="phone">Phone.</param>
        /// <param name="pals">Pals.</param>
        /// <param name="emailPreference">If set to <c>true</c> email opt.</param>
        public async Task<string> CreateAccount(string firstName, string lastName, string email, string phone, string pals, bool emailPreference)
        {
            // The email preference is sent through bool.ToString(), so it reads "True" or "False"
            // with a capital letter, unlike the lowercase flags elsewhere.
            var createAccountRequest = new GoogleCreateAccountRequest
            {
                FirstName = firstName,
                LastName = lastName,
                LogonId = email,
                Phone1Type = "PHN",
                Phone1 = phone,
                XPPro_PalsID = pals,
                X_IsPGRegistrationAPIFlow = "true",
                X_IsQuickRegister = "yes",
                x_isSocialSignOnConnected = "true",
                ProfileType = "Consumer",
                DemographicField1 = "n",
                ReceiveEmailPreference = new List<GoogleCreateAccountRequestStringValue> { new GoogleCreateAccountRequestStringValue(emailPreference.ToString()) }
            };

            var response = await _client.GoogleCreateAccountAsync(createAccountRequest);

            // Returns only the new user's id; no session is created or stored.
            return response.UserID;
        }
    }
}
