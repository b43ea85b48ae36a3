/*
 * Obtains a user session token at startup and refreshes it with the server. InitializeToken reads
 * the stored UserSession. When that session holds a username and password, it refreshes by the
 * session's token type: password, Google or Apple. Otherwise it requests an anonymous client
 * token. Every request goes through RequestAsync, which logs the exchange, turns failure status
 * codes into exceptions and deserializes the JSON body. Successful refreshes also write a
 * WCSession record under a "wc:"-prefixed key, separate from the UserSession that InitializeToken
 * stores under the bare OAuth URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross;
using Newtonsoft.Json;
using Solvonix.Core;
using Solvonix.DataObjects;
using Xamarin.Essentials;
using GoogleAccountInfo = Solvonix.Core.GoogleAccountInfo;
using IGoogleAuthService = Solvonix.Core.IGoogleAuthService;

namespace Solvonix.SAL
{
    public class InitializeTokenClient : IInitializeTokenClient, IClient
    {
        /// <summary>
        /// Built from the named "SolvonixClient" factory registration, not from the handler
        /// obtained in the constructor, so that handler's 30-second timeout does not apply to it.
        /// </summary>
        protected readonly HttpClient client;

        /// <summary>
        /// Holds the provider's handler only when it implements IHttpCookieHandler; otherwise the
        /// cast leaves it null.
        /// </summary>
        private readonly IHttpCookieHandler handler;
        private readonly ISecureAccessTokenStorageProvider _authTokenStorageProvider;

        private readonly AuthCredentials _authCredentials;
        private readonly IGoogleAuthService _googleAuthService;
        private readonly IWCSAppleAuthClient _appleAuthClient;
        private readonly IAppleSignInCoordinatorService _appleSignInCoordinator;
        private readonly IWCSGoogleAuthClient _googleAuthClient;
        private readonly IApiConfig _apiConfig;
        private readonly ISecureStore _secureStore;

        /// <summary>
        /// Key for the WCSession record. The "wc:" prefix keeps it from colliding with the
        /// UserSession stored under the bare OAuthUrl, so an OAuthUrl value u gives the key "wc:" +
        /// u.
        /// </summary>
        private string _wcSessionId => "wc:" + _authCredentials.OAuthUrl;
  
        /// <summary>
        /// Resolved from the Mvx container on first use in InitializeToken, not at construction
        /// time.
        /// </summary>
        private readonly Lazy<IUpdateAnalyticsIdService> _updateAnalyticsIdService = new Lazy<IUpdateAnalyticsIdService>(() => Mvx.IoCProvider.Resolve<IUpdateAnalyticsIdService>());

        public InitializeTokenClient(IApiConfiguration configuration,
            ISecureAccessTokenStorageProvider authTokenStorageProvider,
            IWCSGoogleAuthClient googleAuthClient,
            IGoogleAuthService googleAuthService,
            IHttpClientHandlerProvider httpClientProvider,
            IWCSAppleAuthClient appleAuthClient,
            IAppleSignInCoordinatorService appleSignInCoordinator,
            ISecureStore secureStore
        )
        {
            _apiConfig = configuration.APIConfiguration;
            _authCredentials = _apiConfig.AuthCredentials;
            _authTokenStorageProvider = authTokenStorageProvider;
            _googleAuthClient = googleAuthClient;
            _googleAuthService = googleAuthService;
            _appleAuthClient = appleAuthClient;
            _appleSignInCoordinator = appleSignInCoordinator;
            _secureStore = secureStore;
            
            var httpClientHandler = httpClientProvider.GetHttpClientHandler(TimeSpan.FromSeconds(30));
            handler = httpClientHandler as IHttpCookieHandler;
            
            // Startup.ServiceProvider must already be built. If IHttpClientFactory is not
            // registered, GetService returns null and CreateClient throws.
            var factory = Startup.ServiceProvider.GetService<IHttpClientFactory>();
            client = factory.CreateClient("SolvonixClient");
        }

        /// <summary>
        /// Clears the WC session record this client keeps, as BaseClient clients do.
        /// </summary>
        public void InvalidateTokens() => _authTokenStorageProvider.RemoveSecureObject(_wcSessionId, true);

        public string AssetBucketUrl => _apiConfig.AssetBucketUrl;

        /// <summary>
        /// Only the password and client-token paths call this. Google and Apple messages come
        /// pre-built from their auth clients and get only the configured headers.
        /// TryAddWithoutValidation skips header format parsing, so values such as the user agent
        /// are not rejected.
        /// </summary>
        private void EnsureMinimalRequestHeaders(HttpRequestMessage msg)
        {
            // Resolved from the container on every call, not cached.
            var clientUniqueIdentifierProvider = Mvx.IoCProvider.Resolve<IUniqueClientIdentifierProvider>();
            
            msg.Headers.TryAddWithoutValidation("client_analytics_id", clientUniqueIdentifierProvider.GetAnalyticsUniqueId());
            msg.Headers.TryAddWithoutValidation("client_os_type", clientUniqueIdentifierProvider.GetClientOSType());
            msg.Headers.TryAddWithoutValidation("client_build_number", "23");
            msg.Headers.TryAddWithoutValidation("client_version_number", clientUniqueIdentifierProvider.GetClientVersionNumber());
            msg.Headers.TryAddWithoutValidation("User-Agent", clientUniqueIdentifierProvider.GetAppUserAgent());
            msg.Headers.TryAddWithoutValidation("client_id", clientUniqueIdentifierProvider.GetClientUniqueId());
        }
        
        /// <summary>
        /// Order matters: refresh, then push the analytics id, then persist. An exception anywhere
        /// (unknown token type, failed status, invalid third-party token) propagates before the
        /// store, leaving the previously stored session in place.
        /// </summary>
        public async Task<UserSession> InitializeToken()
        {
            var userSession = await _authTokenStorageProvider.RetrieveSecureObject<UserSession>(_authCredentials.OAuthUrl, true);
            
            // Both fields must be non-empty. A missing stored session, or a Google or Apple
            // session without a Password, takes the anonymous client-token path.
            if (!string.IsNullOrEmpty(userSession?.Username) && !string.IsNullOrEmpty(userSession?.Password))
            {
                userSession = await RefreshResourceTokenAsync(userSession);
            }
            else
            {
                userSession = await RefreshClientTokenAsync().ConfigureAwait(false);
            }

            _updateAnalyticsIdService.Value.UpdateAnalyticsId(userSession.ClientAnalyticsId);

            // Overwrites the previous session under the same key, so the next launch starts from
            // this result.
            await _authTokenStorageProvider.StoreSecureObject(_authCredentials.OAuthUrl, userSession, true).ConfigureAwait(false);

            return userSession;
        }

        private async Task<UserSession> RefreshResourceTokenAsync(UserSession userSession)
        {
            // A token type outside the three handled values throws ArgumentOutOfRangeException,
            // which InitializeToken does not catch.
            switch (userSession.AuthTokenType)
            {
                case AuthTokenType.Password:
                    return await RefreshPasswordTokenAsync(userSession);
                case AuthTokenType.GoogleOauth2:
                    return await RefreshGoogleTokenAsync(userSession);
                case AuthTokenType.AppleOauth2:
                    return await RefreshAppleTokenAsync(userSession);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private async Task<UserSession> RefreshPasswordTokenAsync(UserSession token)
        {
            var builder = new UriBuilder(_authCredentials.OAuthUrl);
            // true.ToString() yields "True", so the query gains includeConfig=True.
            RequestUtils.AppendQueryParameter(builder, "includeConfig", true.ToString());
            // Password grant built from the stored credentials; AuthType marks the request as an
            // automatic refresh.
            var formContent = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>("client_id", _authCredentials.ResourceClientId),
                new KeyValuePair<string, string>("username", token.Username),
                new KeyValuePair<string, string>("password", token.Password),
                new KeyValuePair<string, string>("AuthType", "AutoRefresh"),
            };

            var message = new HttpRequestMessage(HttpMethod.Post, builder.Uri)
            {
                Content = new FormUrlEncodedContent(formContent),
            };

            EnsureMinimalRequestHeaders(message);
            // Configured headers are added after the minimal ones. Unlike the Try call above,
            // Headers.Add validates and throws on a malformed or content-only header.
            if (_apiConfig?.Headers?.Any() == true)
            {
                foreach (var header in _apiConfig.Headers)
                {
                    message.Headers.Add(header.Key, header.Value);
                }
            }

            // RequestAsync throws for the failure codes handled in CheckStatusCode, so reaching
            // the next line means an accepted status.
            var resp = await RequestAsync<UserSession>(client, message, CancellationToken.None);
            if (resp.Data != null)
            {
                resp.Data.LastUpdated = DateTime.UtcNow;
                // The credentials are copied back onto the response so the stored session keeps
                // them and the next InitializeToken call takes the resource-refresh path again.
                resp.Data.Username = token.Username;
                resp.Data.Password = token.Password;
                if (resp.Data.AccessToken != null)
                {
                    // AccessToken carries both tokens joined by a colon, so "abc:def" splits into
                    // WCToken "abc" and WCTrustedToken "def". The token must contain a colon for
                    // index 1 to exist; with "a:b:c", only the first two parts are used.
                    var wcTokens = resp.Data.AccessToken.Split(':');
                    var storedSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true);
                    // A stored session matching both tokens is kept as is, with its existing
                    // cookies. Otherwise a fresh record takes the response's cookies. Either way
                    // it is written back below.
                    if (storedSession == null || !storedSession.IsSameSession(wcTokens[0], wcTokens[1]))
                    {
                        //Create new WCSession without keeping old username/password
                        storedSession = new WCSession
                        {
                            WCToken = wcTokens[0],
                            WCTrustedToken = wcTokens[1],
                            UserActivityCookie = resp.Data.UserActivityCookie,
                            AuthenticationCookie = resp.Data.AuthenticationCookie
                        };
                    }
                    await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, storedSession, true);
                }
            }
            return resp.Data;
        }
        private async Task<UserSession> RefreshGoogleTokenAsync(UserSession userSession)
        {
            // With no signed-in Google user, the refresh falls back to an anonymous client token,
            // and InitializeToken then stores that in place of the user session.
            var user = await _googleAuthService.GetLastSignedInUser();
            if (user == null)
            {
                return await RefreshClientTokenAsync().ConfigureAwait(false);
            }

            // Throws InvalidThirdPartySignInTokenException when the server returns no action type;
            // the returned action type is not used here.
            await CheckGoogleUserAsync(user.IdToken, _googleAuthService.IsFromIOS());

            var googleRequest = new GoogleSignOnRequest()
            {
                LogonId = userSession.Username,
                GAuthToken = user.IdToken,
                IsFromiOS = _googleAuthService.IsFromIOS().ToString().ToLower()
            };

            var message = _googleAuthClient.GenerateGoogleSignOnMessage(googleRequest);
            if (_apiConfig?.Headers?.Any() == true)
            {
                foreach (var header in _apiConfig.Headers)
                {
                    message.Headers.Add(header.Key, header.Value);
                }
            }

            var response = await RequestAsync<GoogleSignOnResponse>(client, message, CancellationToken.None);

            if (response.Data != null)
            {
                // Rebuilds AccessToken in the same "WCToken:WCTrustedToken" form that the password
                // and client paths split.
                userSession.AccessToken = response.Data.WCToken + ":" + response.Data.WCTrustedToken;
                // Records local time, whereas the password and client paths record UTC.
                userSession.LastUpdated = DateTime.Now;
                userSession.ClientAnalyticsId = response.Data.ClientAnalyticsId;
                userSession.UserActivityCookie = response.Data.UserActivityCookie;
                userSession.AuthenticationCookie = response.Data.AuthenticationCookie;
                // Unlike the password path, an existing WCSession is updated in place with the new
                // tokens and cookies, keeping its other fields; a new one is created only when
                // none is stored.
                var storedSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true) ?? new WCSession();
                storedSession.WCToken = response.Data.WCToken;
                storedSession.WCTrustedToken = response.Data.WCTrustedToken;
                storedSession.UserActivityCookie = response.Data.UserActivityCookie;
                storedSession.AuthenticationCookie = response.Data.AuthenticationCookie;
                await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, storedSession, true);

                userSession.FenviviaUrl = response?.Data?.FenviviaUrl;
                // Missing CompleteCareStatus becomes false.
                userSession.CompleteCareStatus = response?.Data?.CompleteCareStatus ?? false;
                userSession.SocialSignInConfig = response?.Data?.SocialSignInConfig;
            }
            // When the response has no data, the input session is returned unchanged and
            // InitializeToken stores it again.
            return userSession;
        }

         
        private async Task<UserSession> RefreshAppleTokenAsync(UserSession userSession)
        {
            // As with Google, no stored Apple sign-in falls back to an anonymous client token.
            var user = await _appleSignInCoordinator.GetAppleSignInInfoAsync();
            if (user == null)
            {
                return await RefreshClientTokenAsync().ConfigureAwait(false);
            }

            // The check may replace user.Token with a server-issued token and persist it. The
            // request below reads user.Token afterwards, so it sends the updated value. A failed
            // check clears the cached tokens and rethrows.
            await CheckAppleUserAsync(user);

            var request = new SignInWithAppleSignInRequest()
            {
                logonId = userSession.Username,
                token = user.Token
            };

            var message = _appleAuthClient.GenerateAppleSignOnMessage(request);
            if (_apiConfig?.Headers?.Any() == true)
            {
                foreach (var header in _apiConfig.Headers)
                {
                    message.Headers.Add(header.Key, header.Value);
                }
            }

            var response = await RequestAsync<SignInWithAppleSignInResponse>(client, message, CancellationToken.None);

            if (response.Data != null)
            {
                userSession.AccessToken = response.Data.WCToken + ":" + response.Data.WCTrustedToken;
                userSession.LastUpdated = DateTime.Now;
                userSession.ClientAnalyticsId = response.Data.ClientAnalyticsId;
                userSession.AuthenticationCookie = response.Data.AuthenticationCookie;
                userSession.UserActivityCookie = response.Data.UserActivityCookie;
                var storedSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true) ?? new WCSession();
                storedSession.WCToken = response.Data.WCToken;
                storedSession.WCTrustedToken = response.Data.WCTrustedToken;
                storedSession.UserActivityCookie = response.Data.UserActivityCookie;
                storedSession.AuthenticationCookie = response.Data.AuthenticationCookie;
                await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, storedSession, true);

                // Missing CompleteCareStatus becomes false, as in the Google path.
                userSession.FenviviaUrl = response?.Data?.FenviviaUrl;
                userSession.CompleteCareStatus = response?.Data?.CompleteCareStatus ?? false;
                userSession.SocialSignInConfig = response?.Data?.SocialSignInConfig;
            }
            return userSession;
        }

        private async Task<UserSession> RefreshClientTokenAsync()
        {
            var builder = new UriBuilder(_authCredentials.OAuthUrl);
            RequestUtils.AppendQueryParameter(builder, "includeConfig", true.ToString());
            
            var message = new HttpRequestMessage(HttpMethod.Post, builder.Uri)
            {
                Content = new FormUrlEncodedContent(_authCredentials.OAuthHeaders),
            };
            
            EnsureMinimalRequestHeaders(message);
            if (_apiConfig?.Headers?.Any() == true)
            {
                foreach (var header in _apiConfig.Headers)
                {
                    message.Headers.Add(header.Key, header.Value);
                }
            }

            var resp = await RequestAsync<UserSession>(client, message, CancellationToken.None).ConfigureAwait(false);
            // LastUpdated is stamped in UTC; the WCSession handling below mirrors the password
            // path.
            resp.Data.LastUpdated = DateTime.UtcNow;
            if (resp.Data.AccessToken != null)
            {
                var wcTokens = resp.Data.AccessToken.Split(':');
                var storedSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true);
                if (storedSession == null || !storedSession.IsSameSession(wcTokens[0], wcTokens[1]))
                {
                    //Create new WCSession without keeping old username/password
                    storedSession = new WCSession
                    {
                        WCToken = wcTokens[0],
                        WCTrustedToken = wcTokens[1],
                        UserActivityCookie = resp.Data.UserActivityCookie,
                        AuthenticationCookie = resp.Data.AuthenticationCookie
                    };
                }
                await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, storedSession, true);
            }

            return resp.Data;
        }

        /// <summary>
        /// Validates an Apple sign-in with the server and returns the action type. On any exception
        /// it clears the cached tokens before rethrowing.
        /// </summary>
        public async Task<SignInWithAppleActionType> CheckAppleUserAsync(AppleSignInInfo appleSignInInfo )
        {
            try
            {
                // With an AppleAuthToken present, that token is sent with isTokenRequired "true"
                // and no cached token. Example: AppleAuthToken "x" sends appleAuthToken "x", token
                // null and isTokenRequired "true". Without one, the cached Token is sent with
                // isTokenRequired "false".
                var request = new SignInWithAppleCheckUserRequest()
                {

                    firstName = appleSignInInfo.FirstName,
                    lastName = appleSignInInfo.LastName,
                    email = appleSignInInfo.Email,
                    appleAuthToken  = appleSignInInfo.AppleAuthToken,
                    token  = (appleSignInInfo.AppleAuthToken == null) ? appleSignInInfo.Token : null, 
                    isTokenRequired = (appleSignInInfo.AppleAuthToken != null) ? "true" : "false"                    
                };

                var checkUserResponse = await _appleAuthClient.CheckAppleUserAsync(request);

                // Passes only when IsAppleAuthTokenValid is true and ActionType is set. This throw
                // is caught below, so invalid responses also clear the stored tokens.
                if (checkUserResponse?.IsAppleAuthTokenValid != true || checkUserResponse == null || checkUserResponse.ActionType == null)
                {
                    throw new InvalidThirdPartySignInTokenException("Apple");
                }

                // A server-issued token replaces the AppleAuthToken and is persisted, so the next
                // check sends the token with isTokenRequired "false".
                if (checkUserResponse.Token != null)
                {

                    appleSignInInfo.Token = checkUserResponse.Token;
                    appleSignInInfo.AppleAuthToken = null;
                    await SaveAppleSignInInfoAsync(appleSignInInfo);
                }

                return (SignInWithAppleActionType) checkUserResponse.ActionType;

            }
            catch (Exception)
            {
                // Bad token cause API issues if cached
                appleSignInInfo.Token = null;
                // Runs for any exception, including network failures, so a transient error also
                // discards both cached tokens. The original exception is then rethrown unchanged.
                appleSignInInfo.AppleAuthToken = null;

                await SaveAppleSignInInfoAsync(appleSignInInfo);

                throw;
            }
        }
        
        public async Task SaveAppleSignInInfoAsync(AppleSignInInfo info)
        {
            var id = info.UserId;
            // Keyed by UserId appended to a fixed prefix. A null UserId concatenates as empty,
            // giving just the prefix.
            await _secureStore.StoreAsync("SignInWithAppleUserId" + id, info);
        }
        
        /// <summary>
        /// Only a missing action type is treated as invalid. Unlike the Apple check, there is no
        /// token-validity flag and nothing is cached.
        /// </summary>
        public async Task<GoogleActionType> CheckGoogleUserAsync(string token, bool iOS)
        {
            var request = new GoogleCheckUserRequest()
            {
                GAuthToken = token,
                currentURL = "",
                IsGoogleOneTap = "false",
                IsFromiOS = iOS ? "true" : "false"
            };

            var response = await _googleAuthClient.CheckGoogleUserAsync(request);

            if (response?.ActionType == null)
            {
                throw new InvalidThirdPartySignInTokenException("Google");
            }

            return response.ActionType.Value;
        }

        /// <summary>
        /// Logs the request and sends it, reads the body when present, and logs the response. The
        /// status check runs before deserialization, so failure bodies are never parsed into T.
        /// Deserialization runs on the thread pool via Task.Run.
        /// </summary>
        private async Task<RestResponse<T>> RequestAsync<T>(HttpClient client, HttpRequestMessage message, CancellationToken token)
        {
            string content = null;
            HttpExtensions.PrintToConsole(message);

            using (var response = await client.SendAsync(message, token).ConfigureAwait(false))
            {
                if (response.Content != null)
                {
                    content = await HttpExtensions.ReadAsString(response).ConfigureAwait(false);
                }

                HttpExtensions.PrintToConsole(response, content);
                // Throws for failure codes; non-failure codes fall through to build the response
                // object.
                CheckStatusCode(message, response, content);

                var restResponse = new RestResponse<T>
                {
                    StatusCode = response.StatusCode,
                    Message = response.ReasonPhrase,
                    ResponseHeaders = response.Headers,
                    Content = response.Content
                };
                restResponse.Data = await Task.Run(() => JsonConvert.DeserializeObject<T>(content));
                return restResponse;
            }
        }

        /// <summary>
        /// Status codes 200, 201 and 304 pass. Listed client errors throw
        /// InvalidSessionCredentialsException, 500, 501, 504 and 505 throw ServerException, and 503
        /// throws MaintenanceException.
        /// </summary>
        private void CheckStatusCode(HttpRequestMessage request, HttpResponseMessage response, string content)
        {
            if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.NotModified || response.StatusCode == HttpStatusCode.Created)
            {
                return;
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.PaymentRequired:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.NotFound:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.NotAcceptable:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.Conflict:
                case HttpStatusCode.Gone:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.PreconditionFailed:
                case HttpStatusCode.ExpectationFailed:
                    // The payload carries the current stack trace and a response log; the response
                    // body is not included.
                    throw new InvalidSessionCredentialsException(new Dictionary<string, string>
                    {
                        { "Calling Method", "EnsureSolvonixSuccessStatusCode" },
                        { "StackTrace", Environment.StackTrace },
                        { "API Resp", HttpExtensions.GetResponseLog(response, string.Empty) }
                    });
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.HttpVersionNotSupported:
                    throw new ServerException(request, response, new HttpRequestException(), content);
                case HttpStatusCode.ServiceUnavailable:
                    throw new MaintenanceException(request, response, new Exception(), content);
                default:
                    // Unlisted codes go to EnsureSuccessStatusCode. For example, 401 and 502 throw
                    // HttpRequestException, while 204 or 202 return normally.
                    response.EnsureSuccessStatusCode();
                    return;
            }
        }

    }
}
