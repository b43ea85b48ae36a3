/*
 * Coordinates Sign in with Apple against a remote auth client and keeps per-user Apple sign-in
 * state in a secure store. CheckAppleUserAsync validates a user's Apple token and, whether it
 * succeeds or fails, writes the updated AppleSignInInfo back through SaveAppleSignInInfoAsync.
 * SignInWithAppleAsync exchanges a token for session tokens and merges them into the UserSession
 * that the token storage provider keeps under the configured OAuth URL. Per-user records are keyed
 * by a shared prefix plus the user id, while the prefix alone holds the current user id, so
 * GetAppleSignInInfoAsync without an argument depends on SetCurrentUserId having been called.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class AppleSignInCoordinatorService : IAppleSignInCoordinatorService
    {
        /// <summary>
        /// Used alone as the key for the current user id, and as the prefix of each user's
        /// AppleSignInInfo key.
        /// </summary>
        private const string SignInWithAppleUserIdKey = "SignInWithAppleUserId";
        private readonly IWCSAppleAuthClient _wcsClient;
        private readonly ISecureStore _secureStore;
        private readonly ISecureAccessTokenStorageProvider _authTokenStorageProvider;
        private readonly AuthCredentials _authCredentials;
        


        public AppleSignInCoordinatorService(IApiConfiguration configuration, IWCSAppleAuthClient wcsClient, ISecureStore secureStore, ISecureAccessTokenStorageProvider authTokenStorageProvider)
        {
            this._wcsClient = wcsClient;
            this._secureStore = secureStore;
            this._authTokenStorageProvider = authTokenStorageProvider;
            // Only the auth credentials are kept from the configuration; their OAuthUrl is the key
            // under which the user session is read and written.
            this._authCredentials = configuration.APIConfiguration.AuthCredentials;
        }

        public async Task<SignInWithAppleActionType> CheckAppleUserAsync(AppleSignInInfo appleSignInInfo)
        {
            try
            {
                var checkRequest = new SignInWithAppleCheckUserRequest
                {
                    firstName = appleSignInInfo.FirstName,
                    lastName = appleSignInInfo.LastName,
                    email = appleSignInInfo.Email,
                    appleAuthToken = appleSignInInfo.AppleAuthToken,
                    token = appleSignInInfo.AppleAuthToken == null ? appleSignInInfo.Token : null,
                    isTokenRequired = appleSignInInfo.AppleAuthToken != null ? "true" : "false",
                };

                var response = await this._wcsClient.CheckAppleUserAsync(checkRequest);

                // A missing response, an invalid Apple token or a missing action type are all
                // treated as a rejected third-party sign-in.
                if (response == null || !response.IsAppleAuthTokenValid || !response.ActionType.HasValue)
                    throw new Solvonix.SAL.InvalidThirdPartySignInTokenException("Apple");

                // When the server returns its own token, it replaces the Apple token, so later
                // checks send the server token instead.
                if (response.Token != null)
                {
                    appleSignInInfo.Token = response.Token;
                    appleSignInInfo.AppleAuthToken = null;
                    await this.SaveAppleSignInInfoAsync(appleSignInInfo);
                }

                return response.ActionType.Value;
            }
            catch (Exception)
            {
                appleSignInInfo.Token = null;
                appleSignInInfo.AppleAuthToken = null;
                await this.SaveAppleSignInInfoAsync(appleSignInInfo);
                throw;
            }
        }

        public async Task SignInWithAppleAsync(string email, string token, bool tryMergeCart = false)
        {
            var signInRequest = new SignInWithAppleSignInRequest
            {
                token = token,
                logonId = email,
                MergeCart = tryMergeCart ? "true" : "false",
            };

            var response = await this._wcsClient.AppleSignOnAsync(signInRequest);

            // An existing session is reused so that fields not set below keep their stored values;
            // a new one is created if none is stored.
            var userSession = await this._authTokenStorageProvider.RetrieveSecureObject<UserSession>(this._authCredentials.OAuthUrl, true);

            if (userSession == null)
            {
                userSession = new UserSession();
            }

            // Both tokens are kept in one string joined by a colon, e.g. WCToken "a" and
            // WCTrustedToken "b" give "a:b".
            userSession.AccessToken = $"{response.WCToken}:{response.WCTrustedToken}";
            userSession.Username = email;
            // The sign-in token is stored in the password field.
            userSession.Password = token;
            userSession.AuthTokenType = AuthTokenType.Apple;
            userSession.ExpiresIn = response.ExpiresIn;
            userSession.LastUpdated = DateTime.Now;
            userSession.UserActivityCookie = response.UserActivityCookie;
            userSession.AuthenticationCookie = response.AuthenticationCookie;

            await _authTokenStorageProvider.StoreSecureObject(_authCredentials.OAuthUrl, userSession, true).ConfigureAwait(false);
        }

        public async Task<string> ConnectAccountAsync(string email, string password)
        {
            var connectAccountRequest = new SignInWithAppleConnectAccountsRequest
            {
                LogonId = email,
                LogonPassword = password,
                FromPage = "connectAccount",
            };

            var response = await this._wcsClient.AppleConnectAccountAsync(connectAccountRequest);

            return response.WCToken;
        }

        public async Task<AppleSignInInfo> GetAppleSignInInfoAsync(string userId = null)
        {
            // With no user id given, this falls back to the stored current user id, and it returns
            // null if neither exists.
            var forUserId = userId ?? await this.GetCurrentUserId();

            if (forUserId == null)
                return null;

            return await this._secureStore.RetrieveAsync<AppleSignInInfo>(SignInWithAppleUserIdKey + forUserId);
        }

        public async Task SaveAppleSignInInfoAsync(AppleSignInInfo info)
        {
            var userId = info.UserId;

            // The key is the prefix followed by the user id, e.g. user "42" gives
            // "SignInWithAppleUserId42".
            await this._secureStore.StoreAsync(SignInWithAppleUserIdKey + userId, info);
        }

        public async Task<string> GetCurrentUserId()
        {
            // Returns an empty string rather than null when there is no store, unlike the null
            // returned when no id is stored.
            if(this._secureStore == null)
            {
                return string.Empty;
            }

            var userId = await this._secureStore.RetrieveAsync<StringBuilder>(SignInWithAppleUserIdKey);

            return userId?.ToString();
        }

        public async Task SetCurrentUserId(string userId)
        {
            await this._secureStore.StoreAsync(SignInWithAppleUserIdKey, new StringBuilder(userId));
        }
    }
}
