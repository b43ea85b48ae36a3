/*
 * Manages the app's user session: signing in with a password, Google, Apple or Auth0, refreshing
 * tokens for each sign-in type, and logging out. Sessions live in the secure cache under
 * LocalCacheConstants.UserSessionKey, next to a WCSession built from the two colon-joined halves
 * of the access token, and PersistTokensAsync writes both after each login or refresh.
 * RefreshTokenAsync returns the cached session while it is valid and otherwise picks a refresh
 * path by AuthTokenType. A 401 RestException from a non-guest refresh leads to LogoutAsync, which
 * clears caches and settings and then calls RefreshTokenAsync again to get a guest session. Auth0
 * refresh errors and missing Google or Apple sign-in data are turned into 401 RestExceptions so
 * they reach that same logout path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Constants.Data;
using Solvonix.Core.Entities.Enums.Auth;
using Solvonix.Core.Entities.Exceptions;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Interfaces.Services.Auth;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Auth.Apple;
using Solvonix.Core.Entities.Models.Auth.Google;
using Solvonix.Core.Entities.Models.Http;
using Solvonix.Core.Entities.Models.Tracking;
using Solvonix.Core.UI.Entities.Enums;

namespace Solvonix.Core.Entities.Implementations.Repositories
{
    using GoogleAccountInfo = Solvonix.Core.Entities.Models.Auth.Google.GoogleAccountInfo;
    using LoginResult = IdentityModel.OidcClient.LoginResult;
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    using IAppleSignInService = Solvonix.Core.Entities.Interfaces.Services.Auth.IAppleSignInService;
    using IGoogleSignInService = Solvonix.Core.Entities.Interfaces.Services.Auth.IGoogleSignInService;
    using ITrackingService = Solvonix.Core.Entities.Interfaces.Services.ITrackingService;
    /// <summary>
    /// Sits between the UI-facing repository interface and the auth, cache, sign-in and tracking
    /// services, and holds no state of its own beyond the injected services.
    /// </summary>
    public class AuthServiceRepository : IAuthServiceRepository
    {
        private readonly IAuthService _authService;
        private readonly ISecureCacheService _secureCacheService;
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Shared settings store; this class reads and writes flags on it such as
        /// IsTokenRefreshInProgress, UserHasLoggedIn, UniqueAnalyticsIdentifier and EnableAuth0.
        /// </summary>
        private readonly ICachedSettingsHelper _cachedSettingsHelper;
        private readonly IAppleSignInService _appleSignInService;
        private readonly IGoogleSignInService _googleSignInService;
        private readonly ILocalCacheService _localCacheService;
        private readonly IPushNotificationService _pushNotificationService;
        private readonly IAuth0Service _auth0Service;
        private readonly IAdobeAnalyticsService _adobeAnalyticsService;
        private readonly ITrackingService _trackingService;

        public AuthServiceRepository(ICachedSettingsHelper cachedSettingsHelper, IAnalyticsService analyticsService,
                                     IAuthService authService, ISecureCacheService secureCacheService,
                                     IAppleSignInService appleSignInService, IGoogleSignInService googleSignInService,
                                     ILocalCacheService localCacheService,
                                     IPushNotificationService pushNotificationService, IAuth0Service auth0Service, IAdobeAnalyticsService adobeAnalyticsService, ITrackingService trackingService)
        {
            _cachedSettingsHelper = cachedSettingsHelper;
            _authService = authService;
            _secureCacheService = secureCacheService;
            _analyticsService = analyticsService;
            _appleSignInService = appleSignInService;
            _googleSignInService = googleSignInService;
            _localCacheService = localCacheService;
            _pushNotificationService = pushNotificationService;
            _auth0Service = auth0Service;
            _adobeAnalyticsService = adobeAnalyticsService;
            _trackingService = trackingService;
        }

        /// <summary>
        /// Returns the cached session as-is while IsValid holds, and otherwise refreshes it by its
        /// AuthTokenType and persists the result. It returns null when a refresh yields no session
        /// or a blank access token, or after a 401 failure for a non-guest session has logged the
        /// user out. Other failures, and any failure for a guest or missing session, are rethrown
        /// after being logged and tracked.
        /// </summary>
        public async Task<UserSession> RefreshTokenAsync()
        {
            // Declared outside the try so the catch block can see which session type was being
            // refreshed.
            UserSession? cachedUserSession = default(UserSession);

            try
            {
                // Raised for the whole refresh and lowered in the finally block, so it drops back
                // to false on every exit path, including early returns and rethrows.
                _cachedSettingsHelper.IsTokenRefreshInProgress = true;
                // A missing cached session is replaced by an empty guest placeholder, so a first
                // launch falls through to the guest token request below.
                cachedUserSession = await _secureCacheService.RetrieveAsync<UserSession>(LocalCacheConstants.UserSessionKey) ?? new UserSession { AuthTokenType = AuthTokenType.Guest };

                // Analytics are keyed by the username when there is one, and otherwise by the
                // device-wide analytics identifier.
                _analyticsService.SetUserId(!cachedUserSession.IsNull() && !cachedUserSession.Username.IsBlank() ? cachedUserSession.Username : _cachedSettingsHelper.UniqueAnalyticsIdentifier);

                if (!cachedUserSession.IsNull() && cachedUserSession.IsValid())
                {
                    if(cachedUserSession.AuthTokenType != AuthTokenType.Guest)
                        _analyticsService.LogEvent("UserTokenValid", "Username", cachedUserSession.Username);
                    return cachedUserSession;
                }

                // Each branch replaces cachedUserSession with the refreshed session; if a branch
                // throws, the variable still holds the cached session, so the catch block judges
                // by the old token type.
                switch (cachedUserSession.AuthTokenType)
                {
                    case AuthTokenType.Guest:
                        cachedUserSession = await _authService.RefreshGuestTokenAsync();
                        
                        _trackingService.PostTrackingEvent(new TrackingEvent()
                        {
                            Name = "login-guest"
                        }, true);
                        
                        // The token type is set again on the returned session so the next refresh
                        // takes the guest branch once more.
                        cachedUserSession.AuthTokenType = AuthTokenType.Guest;
                        break;
                    case AuthTokenType.Password:
                        // Migration is chosen only when a password is stored and the EnableAuth0
                        // setting is on; see UserSessionNeedsMigrated.
                        var isMigrationRequired = await UserSessionNeedsMigrated(cachedUserSession);
                        if (isMigrationRequired)
                        {
                            // May return null when the password flow yields no token, which the
                            // blank check below turns into a null result.
                            cachedUserSession = await MigrateUserSessionAsync(cachedUserSession);
                        }
                        else
                        {
                            var username = cachedUserSession.Username;
                            var password = cachedUserSession.Password;
                            // The hash input includes today's UTC date formatted with the
                            // invariant culture, so the value differs from one UTC day to the
                            // next.
                            var hashPassword = M5HashUtils.CreateMd5Hash(username, password, DateTime.UtcNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                            cachedUserSession = await _authService.RefreshPasswordTokenAsync(hashPassword, cachedUserSession.Username, cachedUserSession.Password);
                            // The type, username and password are copied onto the returned session
                            // so the next refresh can rebuild the hash from them.
                            cachedUserSession.AuthTokenType = AuthTokenType.Password;
                            cachedUserSession.Username = username;
                            cachedUserSession.Password = password;
                        }
                        break;
                    case AuthTokenType.Google:
                        cachedUserSession = await RefreshGoogleTokenAsync(cachedUserSession);
                        break;
                    case AuthTokenType.Apple:
                        cachedUserSession = await RefreshAppleTokenAsync(cachedUserSession);
                        break;
                    case AuthTokenType.Auth0:
                        cachedUserSession = await RefreshAuth0TokenAsync(cachedUserSession);
                        break;
                    default:
                        // An unknown token type is thrown here and handled like any other failure
                        // in the catch block below.
                        throw new NotImplementedException();
                }

                // Nothing is persisted for a missing session or a blank access token, so the
                // previously cached session stays in the secure cache.
                if (cachedUserSession is null || cachedUserSession.AccessToken.IsBlank())
                    return default;

                await PersistTokensAsync(cachedUserSession);
                
                if(cachedUserSession.AuthTokenType != AuthTokenType.Guest)
                    PostLoginEventTracking(cachedUserSession, false);
                
                return cachedUserSession;

            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
                TrackRefreshTokenError(ex, cachedUserSession);
                
                // A guest or missing session has no logout to fall back on, so the exception goes
                // to the caller.
                if (cachedUserSession.IsNull() || cachedUserSession.AuthTokenType == AuthTokenType.Guest)
                    throw;

                // Only a 401 RestException ends a signed-in session; the Google, Apple and Auth0
                // refresh paths raise this status on purpose so they land here.
                if (ex is RestException { StatusCode: HttpStatusCode.Unauthorized })
                {
                    // LogoutAsync calls RefreshTokenAsync again at its end, which fetches a guest
                    // session; this call still returns null to its own caller.
                    await LogoutAsync(true);
                    return default;
                }

                throw;
            }
            finally
            {
                _cachedSettingsHelper.IsTokenRefreshInProgress = false;
            }
        }

        /// <summary>
        /// Signs in interactively with a password or a Google or Apple credential, and stores the
        /// resulting session. Guest and any other type throw ArgumentOutOfRangeException before
        /// anything is stored.
        /// </summary>
        public async Task LoginAsync(string username, string password, string captchaToken, AuthTokenType loginType)
        {
            // Analytics parameters for the "login" action; the social branches add a "Third Party"
            // entry.
            var tokenDic = new Dictionary<string, string>()
            {
                ["Login Type"] = "ManualLogin"
            };

            UserSession? userSession;
            
            switch (loginType)
            {
                case AuthTokenType.Password:
                    userSession = await _authService.LoginAsync(username, password, captchaToken);
                    userSession.AuthTokenType = loginType;
                    userSession.Username = username;
                    // The plain username and password are kept on the session because the password
                    // refresh path rebuilds its request from them.
                    userSession.Password = password;
                    break;
                case AuthTokenType.Google:
                    var googleResponse = await _authService.SignInWithGoogleAsync(username, password);
                    // For social sign-in, the username and password parameters carry the email and
                    // provider token, which end up in Username and Password.
                    userSession = SetUserSessionFromSocialSignInResponse(googleResponse, username, password, AuthTokenType.Google);
                    tokenDic.Add("Third Party", "Google");
                    break;
                case AuthTokenType.Apple:
                    var appleResponse = await _authService.SignInWithAppleAsync(username, password);
                    userSession = SetUserSessionFromSocialSignInResponse(appleResponse, username, password, AuthTokenType.Apple);
                    tokenDic.Add("Third Party", "Apple");
                    break;
                case AuthTokenType.Guest:
                default:
                    throw new ArgumentOutOfRangeException(nameof(loginType), loginType, null);
            }
            
            // Reset for the newly signed-in user before the session is persisted.
            _cachedSettingsHelper.DevicePushNotificationTokenRegistered = false;
            _adobeAnalyticsService.TrackAction("login", tokenDic);
            await PersistTokensAsync(userSession);
        }

        public async Task<UserSession?> GetCachedUserSessionAsync()
        {
            return await _secureCacheService.RetrieveAsync<UserSession>(LocalCacheConstants.UserSessionKey);
        }

        /// <summary>
        /// With isRefreshToken set, Apple account data comes from the secure cache instead of an
        /// interactive sign-in. The backend check then fills in ActionType and Email, and the
        /// result is stored again under the user-id keys so later refreshes can find it. Returns
        /// null when no data is cached or the user does not complete sign-in.
        /// </summary>
        public async Task<AppleAccountInfo?> GetAppleAccountInfoAsync(bool isRefreshToken = false)
        {
            AppleAccountInfo? signInInfo;
            
            if (isRefreshToken)
            {
                // Stored as a StringBuilder; interpolating it into the key below uses its text, so
                // user id "abc" gives the key "SignInWithAppleUserIdabc".
                var userId = await _secureCacheService.RetrieveAsync<StringBuilder>("SignInWithAppleUserId");
                signInInfo = await _secureCacheService.RetrieveAsync<AppleAccountInfo>($"{"SignInWithAppleUserId"}{userId}");
            }
            else
            {
                signInInfo = await _appleSignInService.SignInWithAppleAsync();
            }

            if (signInInfo is null)
                return null;
            
            // This is to coordinate with WC for their registration purposes
            var appleAccountInfo = await _authService.CheckAppleUserAsync(signInInfo);
            // A missing ActionType from the backend becomes the enum's default value.
            signInInfo.ActionType = appleAccountInfo.ActionType.GetValueOrDefault();
            signInInfo.Email = appleAccountInfo.Email;

            // A backend token replaces the one from Apple and clears AppleAuthToken, so later
            // refreshes send the backend token in RefreshAppleTokenAsync.
            if (!appleAccountInfo.Token.IsBlank())
            {
                signInInfo.Token = appleAccountInfo.Token;
                signInInfo.AppleAuthToken = null;
            }

            // Both entries are written on every call, so a refresh keeps the stored data current;
            // LogoutAsync removes the same two keys.
            await _secureCacheService.StoreAsync("SignInWithAppleUserId", new StringBuilder(signInInfo.UserId));
            await _secureCacheService.StoreAsync("SignInWithAppleUserId" + signInInfo.UserId, signInInfo);

            return signInInfo;
        }

        public async Task<GoogleAccountInfo?> GetGoogleAccountInfoAsync(bool isRefreshToken = false)
        {
            // A refresh reuses the last signed-in Google account without prompting; otherwise the
            // user is asked to sign in.
            var signInInfo = isRefreshToken ? await _googleSignInService.GetLastSignedInUserAsync() : await _googleSignInService.SignInAsync();
            
            if (signInInfo is null)
                return null;
            
            // This is to coordinate with WC for their registration purposes
            var googleAccountInfo = await _authService.CheckGoogleUserAsync(signInInfo.IdToken);
            // Only ActionType is taken from the backend check; the Google ID token itself is
            // returned unchanged.
            signInInfo.ActionType = googleAccountInfo.ActionType.GetValueOrDefault();

            return signInInfo;
        }

        /// <summary>
        /// Signs out of the provider, clears settings and cached data, and then requests a fresh
        /// guest session through RefreshTokenAsync. All exceptions are logged and swallowed, so
        /// callers cannot tell whether logout completed.
        /// </summary>
        public async Task LogoutAsync(bool isAutoLogout = false)
        {
            try
            {
                // With no cached session, the guest placeholder leads to the Auth0 logout branch
                // below.
                var cachedSession = await _secureCacheService.RetrieveAsync<UserSession>(LocalCacheConstants.UserSessionKey) ?? new UserSession {AuthTokenType = AuthTokenType.Guest};
                if (cachedSession.AuthTokenType is AuthTokenType.Google)
                {
                    await _googleSignInService.SignOutAsync();
                }

                if (cachedSession.AuthTokenType is AuthTokenType.Apple)
                {
                    // Reads the stored Apple user id so the per-user entry, keyed by the id
                    // appended to "SignInWithAppleUserId", is removed before the id itself.
                    var userId = await _secureCacheService.RetrieveAsync<StringBuilder>("SignInWithAppleUserId");
                    await _secureCacheService.RemoveAsync($"{"SignInWithAppleUserId"}{userId}");
                    await _secureCacheService.RemoveAsync("SignInWithAppleUserId");
                    
                }

                switch (cachedSession.AuthTokenType)
                {
                    case AuthTokenType.Auth0:
                    case AuthTokenType.Guest:
                        // Auth0 and guest sessions both go through Auth0 logout; if it reports
                        // failure, the method returns with settings and caches left untouched.
                        var result = await _auth0Service.LogoutAsync();
                        if (!result)
                            return;
                        break;
                    default:
                        break;
                }
                
                // Settings are reset before the cache is cleared; both must finish before the
                // RefreshTokenAsync call below finds no session and fetches a guest token.
                ClearUserPreferences();
                await ClearCache();

                if (isAutoLogout)
                {
                    _analyticsService.LogEvent("AutoLogOut", "AuthType", $"{cachedSession.AuthTokenType}");
                }

                // With the user session removed, this refresh starts from the guest placeholder
                // and persists a new guest session.
                await RefreshTokenAsync();
                
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }
        }

        /// <summary>
        /// Resets all cached settings while keeping the device push token, and marks onboarding and
        /// secure-storage migration as done so they are not run again after logout. Failures are
        /// logged and swallowed.
        /// </summary>
        private void ClearUserPreferences()
        {
            try
            {
                // Saved before Reset and written back afterwards, so the device push token
                // survives logout.
                var devicePushNotificationToken = _cachedSettingsHelper.DevicePushNotificationToken;
                _cachedSettingsHelper.Reset();

                _cachedSettingsHelper.DevicePushNotificationToken = devicePushNotificationToken;
                _cachedSettingsHelper.CurrentOnBoardingState = OnBoardingState.Done;
                _cachedSettingsHelper.SecureStorageMigrated = true;
                _pushNotificationService.SetNamedUser(string.Empty);
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }
        }

        /// <summary>
        /// Changes the password on the backend and, only when that succeeds, stores the new
        /// password on the cached session so password refreshes use it from then on. Returns false
        /// without touching the cache when the backend rejects the change.
        /// </summary>
        public async Task<bool> UpdatePasswordAsync(string newPassword)
        {
            // Read before the backend call; if no session is cached, the assignment after a
            // successful update fails on null.
            var cachedUserSession = await _secureCacheService.RetrieveAsync<UserSession>(LocalCacheConstants.UserSessionKey);
            var isSuccess =  await _authService.UpdatePasswordAsync(newPassword);

            if (!isSuccess)
                return false;

            cachedUserSession.Password = newPassword;

            await _secureCacheService.StoreAsync(LocalCacheConstants.UserSessionKey, cachedUserSession);
            return true;
        }

        /// <summary>
        /// Finishes an Auth0 login. When the login result shows pending account linking, it first
        /// links accounts and uses the linked result instead. It then exchanges the Auth0 access
        /// token for an app session, tags it as social or password sign-in from the Auth0 user id,
        /// and persists it. Returns false when linking fails or the exchange yields a blank access
        /// token.
        /// </summary>
        public async Task<bool> LoginWithAuth0Async(LoginResult result)
        {
            //Check if there is a pending account linking request
            if(NeedsAccountLinking(result.User) is true)
            {
                var config = AppSettings.Auth0Config;
                // The email is AES-encrypted with the configured key before it is sent for
                // linking; an empty string is sent when there is no email claim or encryption
                // fails.
                var encryptedEmail = EncryptEmail(config.Auth0EmailEncryptKey, result.User);
                var provider = GetProvider(result.IdentityToken);
                
                // The linked result replaces the original, so the claims and tokens below come
                // from the linked account.
                result = await _auth0Service.PerformAccountLinkingAsync(encryptedEmail, provider);

                if(result.IsError)
                    return false;
            }
            
            var dic = new Dictionary<string, string>()
            {
                ["Login Type"] = "ManualLogin"
            };
            
            //check if also contains a profile that represents external account information such as email/name
            var email = GetEmail(result.User.Claims, result.User.Identity.Name);

            var auth0UserId = GetAuth0Username(result.User.Claims);
            
            var cachedUserSession = await _authService.ExchangeAuth0TokenAsync(result.AccessToken, email, isManualLogin: true, auth0userId: auth0UserId);
            // The Auth0 refresh token is kept on the session because RefreshAuth0TokenAsync needs
            // it to refresh later.
            cachedUserSession.RefreshToken = result.RefreshToken;
            cachedUserSession.IsSocialSignIn = IsAuth0ViaSocialSignIn(auth0UserId);
            cachedUserSession.SocialSignInType = GetAuth0SocialSignInType(auth0UserId);

            // The refresh token and social flags are already set at this point, but the session is
            // not persisted when the access token is blank.
            if (cachedUserSession.AccessToken.IsBlank())
                return false;
            
            _cachedSettingsHelper.DevicePushNotificationTokenRegistered = false;
            await PersistTokensAsync(cachedUserSession);
            
            PostLoginEventTracking(cachedUserSession, true);
            
            return true;
        }

        /// <summary>
        /// Starts an Auth0 password change for the cached session's username; it requires a cached
        /// session to exist.
        /// </summary>
        public async Task UpdateAuth0PasswordAsync()
        {
            var cachedSession = await _secureCacheService.RetrieveAsync<UserSession>(LocalCacheConstants.UserSessionKey);

            await _authService.UpdateAuth0PasswordAsync(cachedSession.Username);
        }

        /// <summary>
        /// Removes the cached user data, product listings, membership and shop landing data, and
        /// then the WC session and user session, so nothing from the previous user survives logout.
        /// </summary>
        private async Task ClearCache()
        {
            await _localCacheService.DeleteAsync<User>("_UserDataId");
            await _localCacheService.DeleteAllAsync<Entities.Models.Shop.Product.ProductListing>();
            await _localCacheService.DeleteAsync<Entities.Models.CompleteCare.CompleteCareMembership>("MembershipData");
            await _localCacheService.DeleteAsync<Entities.Models.CompleteCare.CompleteCareResponse>("CompleteCareData");
            await _localCacheService.DeleteAsync<Entities.Models.Data.ShopLandingData>("ShopLandingPageDataKey");
            await _secureCacheService.RemoveAsync(LocalCacheConstants.WCSessionIdKey);
            await _secureCacheService.RemoveAsync(LocalCacheConstants.UserSessionKey);
        }

        /// <summary>
        /// Stores a session after login or refresh. A blank access token makes it return before any
        /// settings or cache change. It also updates the analytics identifier, the logged-in flag
        /// and the analytics user id.
        /// </summary>
        private async Task PersistTokensAsync(UserSession userSession)
        {
            if (userSession.AccessToken.IsBlank())
                return;
            
            // A blank ClientAnalyticsId leaves the existing device-wide identifier in place.
            if (!userSession.ClientAnalyticsId.IsBlank())
                _cachedSettingsHelper.UniqueAnalyticsIdentifier = userSession.ClientAnalyticsId;

            if (userSession.AuthTokenType is not AuthTokenType.Guest)
            {
                // Set for any non-guest session and never cleared here; it is only reset through
                // ClearUserPreferences on logout.
                _cachedSettingsHelper.UserHasLoggedIn = true;
            }
            
            // The access token holds two parts joined by a colon, as built in the social sign-in
            // and refresh paths; "a:b" gives "a" and "b". A token with no colon fails on the index
            // below.
            var wcTokens = userSession.AccessToken.Split(':');
            var wcSession = await _secureCacheService.RetrieveAsync<WCSession>(LocalCacheConstants.WCSessionIdKey);

            // An existing WC session for the same token pair is kept along with its cookies;
            // otherwise a new one takes the cookies from this session.
            if (wcSession is null || !wcSession.IsSameSession(wcTokens[0], wcTokens[1]))
                wcSession = new WCSession
                {
                    WCToken = wcTokens[0],
                    WCTrustedToken = wcTokens[1],
                    UserActivityCookie = userSession.UserActivityCookie,
                    AuthenticationCookie = userSession.AuthenticationCookie
                };

            // Stamped just before storing, so LastUpdated records when the session was last
            // persisted.
            userSession.LastUpdated = DateTime.UtcNow;

            await _secureCacheService.StoreAsync(LocalCacheConstants.WCSessionIdKey, wcSession);
            await _secureCacheService.StoreAsync(LocalCacheConstants.UserSessionKey, userSession);

            _analyticsService.SetUserId(!userSession.IsNull() && !userSession.Username.IsBlank() ? userSession.Username : _cachedSettingsHelper.UniqueAnalyticsIdentifier);
            if(userSession.AuthTokenType is not AuthTokenType.Guest)
                _analyticsService.LogEvent("UserTokenRefreshed", "Username", userSession.Username);
        }

        /// <summary>
        /// Builds a Google or Apple session from the backend's social sign-in response. Username
        /// and Password hold the email and provider token passed to LoginAsync.
        /// </summary>
        private UserSession SetUserSessionFromSocialSignInResponse(SocialSignInResponse socialSignInResponse,
            string email, string token,
            AuthTokenType authTokenType)
        {
            var userSession = new UserSession
            {
                AccessToken = socialSignInResponse.WCToken + ":" + socialSignInResponse.WCTrustedToken,
                Username = email,
                Password = token,
                AuthTokenType = authTokenType,
                ExpiresIn = socialSignInResponse.ExpiresIn,
                UserActivityCookie = socialSignInResponse.UserActivityCookie,
                AuthenticationCookie = socialSignInResponse.AuthenticationCookie,
                ClientAnalyticsId = socialSignInResponse.ClientAnalyticsId,
                GrantType = ""
            };

            return userSession;
        }

        /// <summary>
        /// Refreshes an Apple session by signing in again with the Apple token kept in the secure
        /// cache. The cached session is updated in place, so its type, username and refresh token
        /// carry over.
        /// </summary>
        private async Task<UserSession> RefreshAppleTokenAsync(UserSession cachedUserSession)
        {
            var appleUser = await GetAppleAccountInfoAsync(true);

            // Missing cached Apple data is reported as a 401 so RefreshTokenAsync logs the user
            // out.
            if (appleUser is null)
            {
                var httpResponseMessage = new HttpResponseMessage { StatusCode = HttpStatusCode.Unauthorized };
                throw new RestException(null, null, httpResponseMessage);
            }
            // The third argument is passed as false here, unlike in LoginAsync, which uses the
            // service's default.
            var response = await _authService.SignInWithAppleAsync(cachedUserSession.Username, appleUser.Token, false);
            cachedUserSession.AccessToken = response.WCToken + ":" + response.WCTrustedToken;
            cachedUserSession.ClientAnalyticsId = response.ClientAnalyticsId;
            cachedUserSession.AuthenticationCookie = response.AuthenticationCookie;
            cachedUserSession.UserActivityCookie = response.UserActivityCookie;
            cachedUserSession.FenviviaUrl = response.FenviviaUrl;
            cachedUserSession.CompleteCareStatus = response.CompleteCareStatus;
            cachedUserSession.SocialSignInConfig = response.SocialSignInConfig;
            return cachedUserSession;
        }
        
        /// <summary>
        /// Refreshes an Auth0 session with the stored refresh token and exchanges the new access
        /// token for a fresh app session. Every failure reaches the caller as a 401 RestException,
        /// so RefreshTokenAsync logs the user out.
        /// </summary>
        private async Task<UserSession> RefreshAuth0TokenAsync(UserSession cachedUserSession)
        {
            try
            {
                //Refresh Token using OIDC SDK
                var result = await _auth0Service.RefreshTokenAsync(cachedUserSession.RefreshToken);

                if (result.IsError)
                {
                    // Null error fields are shown as "Null" so the message is still readable.
                    var error = $" Error: {result.Error ?? "Null"} ; Error Description: {result.ErrorDescription ?? "Null"}";
                    //Refresh token invalid? Throw HTTP Exception of 401 to invoke standard logic to Logout User
                    throw GenerateAuth0Exception($"SDK Result returned error: {error}", isManualLogin: true);
                }

                if (result.AccessToken.IsBlank())
                {
                    throw GenerateAuth0Exception("SDK Result returned empty access token", isManualLogin:true);
                }
                
                var handler = new JwtSecurityTokenHandler();
                var jwtSecurityToken = handler.ReadJwtToken(result.AccessToken);
                // The "migrated" claim decides whether the Auth0 user id is sent with the
                // exchange; otherwise an empty string is sent.
                var migrationRequired = MigrationRequired(jwtSecurityToken.Claims);
                var auth0UserId = GetAuth0Username(jwtSecurityToken.Claims);

                if (auth0UserId.IsBlank())
                    throw GenerateAuth0Exception("SDK Result auth0 userid is empty", isManualLogin:true);
                
                var newSessions = await _authService.ExchangeAuth0TokenAsync(result.AccessToken,
                    cachedUserSession.Username,
                    isManualLogin: false,
                    auth0userId: migrationRequired ? auth0UserId : string.Empty);
                
                // When the SDK returns no new refresh token, the previous one is kept so later
                // refreshes still work.
                newSessions.RefreshToken = result.RefreshToken.IsBlank() ? cachedUserSession.RefreshToken : result.RefreshToken;
                newSessions.IsSocialSignIn = IsAuth0ViaSocialSignIn(auth0UserId);
                newSessions.SocialSignInType = GetAuth0SocialSignInType(auth0UserId);

                return newSessions;
            }
            catch(Exception ex)
            {
                // RestExceptions, including those raised above, pass through unchanged; any other
                // exception is wrapped as a 401 with its message.
                if(ex is not RestException )
                {
                    throw GenerateAuth0Exception(ex.Message, ex, isManualLogin:true);
                }
                throw;
            }
        }
        
        /// <summary>
        /// Refreshes a Google session by getting the last signed-in Google account's ID token and
        /// signing in to the backend again. The cached session is updated in place, and a missing
        /// Google account is raised as a 401 so RefreshTokenAsync logs out.
        /// </summary>
        private async Task<UserSession> RefreshGoogleTokenAsync(UserSession cachedUserSession)
        {
            var googleUser = await GetGoogleAccountInfoAsync(true);

            if (googleUser is null)
            {
                var httpResponseMessage = new HttpResponseMessage { StatusCode = HttpStatusCode.Unauthorized };
                throw new RestException(null, null, httpResponseMessage);
            }

            var response = await _authService.SignInWithGoogleAsync(cachedUserSession.Username, googleUser.IdToken, false);
            cachedUserSession.AccessToken = response.WCToken + ":" + response.WCTrustedToken;
            cachedUserSession.ClientAnalyticsId = response.ClientAnalyticsId;
            cachedUserSession.UserActivityCookie = response.UserActivityCookie;
            cachedUserSession.AuthenticationCookie = response.AuthenticationCookie;
            cachedUserSession.FenviviaUrl = response.FenviviaUrl;
            cachedUserSession.CompleteCareStatus = response.CompleteCareStatus;
            cachedUserSession.SocialSignInConfig = response.SocialSignInConfig;
            return cachedUserSession;
        }

        /// <summary>
        /// Moves a stored password session to Auth0 by getting tokens through the resource-owner
        /// password flow with the stored credentials, then exchanging the Auth0 access token.
        /// Returns null when no token comes back, and RefreshTokenAsync treats that as a failed
        /// refresh.
        /// </summary>
        private async Task<UserSession?> MigrateUserSessionAsync(UserSession cachedUserSession)
        {
            var auth0Token = await _authService.GetTokenUsingResourceOwnerPasswordFlowAsync(cachedUserSession.Username, cachedUserSession.Password);

            if (auth0Token is null)
                return null;
                
            // Email and Auth0 user id are read from the ID token's claims, not the access token's.
            var identityToken = DecodeToken(auth0Token.IdToken);
            var email = GetEmail(identityToken.Claims);
            var auth0Username = GetAuth0Username(identityToken.Claims);
                
            cachedUserSession = await _authService.ExchangeAuth0TokenAsync(auth0Token.AccessToken, email, false, false, auth0Username);
            // The returned session gets the Auth0 refresh token, which the Auth0 refresh path
            // needs later.
            cachedUserSession.RefreshToken = auth0Token.RefreshToken;

            return cachedUserSession;
        }

        /// <summary>
        /// True only when a claim whose type contains "sso_link_status" has the value "started",
        /// compared case-insensitively. A null principal or null claims gives false.
        /// </summary>
        private bool NeedsAccountLinking(ClaimsPrincipal loginResultUser)
        {
            if (loginResultUser?.Claims?.Any(x => x.Type.Contains("sso_link_status")) == false)
                return false;
            
            var linkingStatus = loginResultUser?.Claims?.FirstOrDefault(x => x.Type.Contains("sso_link_status"));
            
            if(linkingStatus is null)
                return false;
            
            return linkingStatus.Value.ToLower() == "started";
        }

        /// <summary>
        /// True only when a claim whose type contains "migrated" has the value "true" in any letter
        /// case. Null claims or no such claim gives false.
        /// </summary>
        private bool MigrationRequired(IEnumerable<Claim> claims)
        {
            if (claims?.Any(x => x.Type.Contains("migrated")) == false)
                return false;
            
            var migrationStatus = claims?.FirstOrDefault(x => x.Type.Contains("migrated"));
            
            if(migrationStatus is null)
                return false;
            
            return migrationStatus.Value.ToLower() == "true";
        }

        /// <summary>
        /// Takes the first claim whose type contains "sub", so any claim type containing those
        /// letters can match. Returns an empty string when there is none.
        /// </summary>
        private string GetAuth0Username(IEnumerable<Claim> claims)
        {
            return claims?.FirstOrDefault(x => x.Type.Contains("sub"))?.Value ?? string.Empty;
        }

        /// <summary>
        /// Encrypts the principal's "email" claim with AES and returns it as Base64. A missing
        /// email, or any exception during encryption, yields an empty string.
        /// </summary>
        private string EncryptEmail(string encryptKey, ClaimsPrincipal resultUser)
        {
            var encryptionKey = encryptKey;
            
            var personalData = resultUser.Claims.FirstOrDefault(x => x.Type == "email")?.Value;

            if (personalData.IsBlank())
                return string.Empty;

            byte[] encryptedData;
            var iV = new byte[16];

            // The configured key is Base64-decoded; invalid Base64 throws here, outside the try
            // block.
            var key = Convert.FromBase64String(encryptionKey);

            // Ensure the Base64-decoded encryption key has a size of at least 16 bytes for AES 128 encryption
            if (key.Length < 16)
            {
                var adjustedKey = new byte[16];
                // A shorter key is copied into a 16-byte array, so a 10-byte key becomes 16 bytes
                // whose last 6 are zero; longer keys are used as they are.
                Array.Copy(key, adjustedKey, key.Length);
                key = adjustedKey;
            }

            try
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = key;
                    aes.IV = iV;

                    var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                    using (var memoryStream = new MemoryStream())
                    {
                        using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                        {
                            // Disposing the writer also closes the CryptoStream, which writes the
                            // final padded block, so the buffer must be read after this block and
                            // not before.
                            using (var streamWriter = new StreamWriter(cryptoStream))
                            {
                                streamWriter.Write(personalData);
                            }

                            encryptedData = memoryStream.ToArray();
                        }
                    }
                }

                return Convert.ToBase64String(encryptedData);
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the part of the ID token's subject before the first "|"; a subject with no "|"
        /// makes IndexOf return -1, and the slice throws.
        /// </summary>
        private string GetProvider(string identityToken)
        {
            var token = DecodeToken(identityToken);

            var indexOfPipe = token.Payload.Sub.IndexOf("|", StringComparison.Ordinal);
            var provider = token.Payload.Sub[..indexOfPipe];

            return provider;
        }

        /// <summary>
        /// Only parses the JWT; no signature or lifetime check happens here.
        /// </summary>
        private JwtSecurityToken DecodeToken(string token)
        {
            var handler = new JwtSecurityTokenHandler();

            var jsonToken = handler.ReadJwtToken(token);

            return jsonToken;
        }

        /// <summary>
        /// Matches the claim type "email" in any letter case and falls back to the given name,
        /// which is an empty string by default.
        /// </summary>
        private string GetEmail(IEnumerable<Claim> claims, string fallbackName = "")
        {
            return claims.Any(x => x.Type.ToLower() == "email")
                        ? claims.FirstOrDefault(x=>x.Type.ToLower() == "email")?.Value 
                        : fallbackName;
        }

        /// <summary>
        /// Declared async but does no awaiting; the result depends only on the stored password and
        /// the EnableAuth0 setting.
        /// </summary>
        private async Task<bool> UserSessionNeedsMigrated(UserSession userSession)
        {
            if (string.IsNullOrEmpty(userSession.Password))
                return false;
            
            return _cachedSettingsHelper.EnableAuth0;
        }

        /// <summary>
        /// Substring checks on the Auth0 user id: any id containing "google" or "apple" counts as
        /// social sign-in.
        /// </summary>
        private bool IsAuth0ViaSocialSignIn(string auth0UserId)
        {
            return auth0UserId.Contains("google") || auth0UserId.Contains("apple");
        }

        private Auth0SocialSignInType GetAuth0SocialSignInType(string auth0UserId)
        {
            // Google is checked first, so an id containing both words maps to Google; an id with
            // neither maps to Password.
            if (auth0UserId.Contains("google"))
                return Auth0SocialSignInType.Google;

            return auth0UserId.Contains("apple") ? Auth0SocialSignInType.Apple : Auth0SocialSignInType.Password;
        }
        
        /// <summary>
        /// Posts a tracking event for a failed refresh, named "auto-logout" for a 401 RestException
        /// and "Error" otherwise, with session and error details. Failures while tracking are
        /// logged and swallowed so they cannot replace the original exception.
        /// </summary>
        private void TrackRefreshTokenError(Exception ex, UserSession userSession)
        {
            try
            {
                var isLogout = ex is RestException { StatusCode: HttpStatusCode.Unauthorized };
                
                var parameters = new Dictionary<string,string>();

                if (!userSession.IsNull())
                {
                    // Non-social sessions are reported as "Password" whatever their token type.
                    parameters.Add("auth0-signin-type", userSession.IsSocialSignIn ? userSession.SocialSignInType.ToString() : "Password");
                    parameters.Add("auth-token-type", userSession.AuthTokenType.ToString() ?? "Unknown");
                }

                if (ex is RestException r)
                {
                    // The status is recorded as number and name, for example "401 - Unauthorized".
                    parameters.TryAdd("HTTP Status Code", $"{(int) r.StatusCode} - {r.StatusCode}");
                    parameters.TryAdd("Error Type", "API Error");
                    parameters.TryAdd("API Url", r.Uri?.ToString() ?? string.Empty);
                    parameters.TryAdd("Error Title", r.Title);
                    parameters.TryAdd("Error Message", r.ApiErrorResponseMessage);
                }
                else
                {
                    parameters.TryAdd("Error Type", "APP Error");
                    parameters.TryAdd("Error Title", string.Empty );
                    parameters.TryAdd("Error Message", ex.Message );
                }
                
                var trackingEvent = new TrackingEvent()
                {
                    Name = isLogout ? "auto-logout" : "Error",
                    AdditionalParameters = parameters
                };
                
                _trackingService.PostTrackingEvent(trackingEvent, true);
            }
            catch(Exception e)
            {
                _analyticsService.LogException(e);
            }
        }

        /// <summary>
        /// Wraps an Auth0 failure as a 401 RestException whose body is a JSON ApiErrors object
        /// holding one error. The title depends on isManualLogin, and RefreshAuth0TokenAsync passes
        /// true on every call.
        /// </summary>
        private RestException GenerateAuth0Exception(string message, Exception? innerException = null, bool isManualLogin = true)
        {
            var apiErrors = new ApiErrors()
            {
                Errors = new List<ApiError>
                {
                    new ()
                    {
                        Title = isManualLogin ?"Auth0 Login Error" : "Auth0 Refresh Token Error",
                        Message = message
                    }
                }
            };
            return new RestException(null, innerException, new HttpResponseMessage { StatusCode = HttpStatusCode.Unauthorized }, JsonConvert.SerializeObject(apiErrors));
        }

        /// <summary>
        /// Posts a "login" tracking event marked ManualLogin or AutoRefresh, naming the third-party
        /// provider for social sessions. Failures are logged and swallowed.
        /// </summary>
        private void PostLoginEventTracking (UserSession cachedUserSession, bool isManualLogin)
        {
            try
            {
                var tokenDic = new Dictionary<string, string>()
                {
                    ["Login Type"] = isManualLogin ? "ManualLogin" : "AutoRefresh"
                };
                
                // The literal text "null" is sent for password sessions and for social sessions
                // whose type is neither Google nor Apple.
                var thirdPartyProvider = "null";

                if (cachedUserSession.IsSocialSignIn)
                    switch (cachedUserSession.SocialSignInType)
                    {
                        case Auth0SocialSignInType.Google:
                            thirdPartyProvider = "Google";
                            break;
                        case Auth0SocialSignInType.Apple:
                            thirdPartyProvider = "Apple";
                            break;
                    }
                
                tokenDic.Add("Third Party", thirdPartyProvider);
                
                _trackingService.PostTrackingEvent(new TrackingEvent
                {
                    Name = "login",
                    AdditionalParameters = tokenDic
                },true);
            }
            catch (Exception ex)
            {
                _analyticsService.LogException(ex);
            }         
        }
    }
}
