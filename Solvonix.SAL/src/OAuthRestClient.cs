/*
 * Wraps a named HttpClient so that each request is stamped with client identity headers and, when
 * RequiresAuth is set, with a bearer token and session cookies taken from secure storage. Two
 * stored records drive it: a UserSession kept under the OAuth URL, and a WCSession kept under that
 * URL with a "wc:" prefix. Before sending, EnsureRequestHeaders reads or refreshes the UserSession
 * and adds the WCSession tokens. After the response, ExtractResponseHeaders writes any new wctoken
 * and wctrustedtoken pair back to both records. The refresh methods choose a client, password,
 * Google or Apple grant and hold a flow-control wait around the network call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Solvonix.Core;
using Solvonix.DataObjects;
using MvvmCross;

namespace Solvonix.SAL
{
    public class OAuthRestClient : IRestClient
    {
        private const string CLIENT_ID_HEADER = "client_id";
        private const string CLIENT_ANALYTICS_ID_HEADER = "client_analytics_id";
        private const string CLIENT_LAST_SESSION_END = "client_last_session_end";
        private const string CLIENT_OS_TYPE = "client_os_type";
        private const string WCTOKEN_HEADER = "wctoken";
        private const string WCTRUSTEDTOKEN_HEADER = "wctrustedtoken";
        private const string WC_USERACTIVITY_HEADER = "wc_useractivity";
        private const string WC_AUTHENTICATION_HEADER = "wc_authentication";
        private const string CLIENT_BUILD_NUMBER = "client_build_number";
        /// <summary>
        /// Sent as the client_build_number value by EnsureMinimalRequestHeaders.
        /// </summary>
        public const string CLIENT_BUILD_NUMBER_VALUE = "23";
        private const string CLIENT_VERSION_NUMBER = "client_version_number";
        private const string USER_AGENT = "User-Agent";
        private const string X_CLIENT_TIMEZONE_OFFSET = "X-Client-Timezone-Offset";
        protected readonly HttpClient client;
        private readonly ISecureAccessTokenStorageProvider _authTokenStorageProvider;
        private readonly IUniqueClientIdentifierProvider _uniqueClientIdProvider;
        private readonly AuthCredentials _authCredentials;
        private readonly IEnumerable<KeyValuePair<string, string>> _apiHeaders;
        /// <summary>
        /// Storage key for the WCSession record. It differs from the UserSession key only by the
        /// "wc:" prefix, so both records follow the configured OAuth URL.
        /// </summary>
        private string _wcSessionId => "wc:" + _authCredentials.OAuthUrl;
        /// <summary>
        /// Copied from the config's WagUrl and exposed statically through WagUrl.
        /// </summary>
        public string _wagUrl;
        /// <summary>
        /// These services are resolved from the MvvmCross container on first use, not at
        /// construction, so they only need to be registered before the first refresh that touches
        /// them.
        /// </summary>
        private readonly Lazy<IWCSGoogleAuthClient> _googleAuthClient = new Lazy<IWCSGoogleAuthClient>(() => Mvx.IoCProvider.Resolve<IWCSGoogleAuthClient>());
        private readonly Lazy<IGoogleAuthService> _googleAuthService = new Lazy<IGoogleAuthService>(() => Mvx.IoCProvider.Resolve<IGoogleAuthService>());

        private readonly Lazy<IWCSAppleAuthClient> _appleAuthClient = new Lazy<IWCSAppleAuthClient>(() => Mvx.IoCProvider.Resolve<IWCSAppleAuthClient>());
        private readonly Lazy<IAppleSignInCoordinatorService> _appleSignInCoordinator = new Lazy<IAppleSignInCoordinatorService>(() => Mvx.IoCProvider.Resolve<IAppleSignInCoordinatorService>());

        private readonly Lazy<IUpdateAnalyticsIdService> _updateAnalyticsIdService =
            new Lazy<IUpdateAnalyticsIdService>(() => Mvx.IoCProvider.Resolve<IUpdateAnalyticsIdService>());

        private readonly Lazy<IRestFlowControlService> _restFlowControlService =
            new Lazy<IRestFlowControlService>(() => Mvx.IoCProvider.Resolve<IRestFlowControlService>());
         /// <summary>
         /// Both constructors set this, so the static WagUrl reports the URL of the most recently
         /// constructed client.
         /// </summary>
         public static OAuthRestClient Instance;
        public static string WagUrl => Instance._wagUrl;

        /// <summary>
        /// Creates the HttpClient from the app-wide IHttpClientFactory under a fixed client name.
        /// It then applies the timeout through DefaultTimeout, which writes client.Timeout.
        /// </summary>
        private OAuthRestClient(IHttpClientHandlerProvider httpClientProvider, TimeSpan timeout)
        {
            var httpClientHandler = httpClientProvider.GetHttpClientHandler(timeout);
            var httpClientFactory = Startup.ServiceProvider.GetService<IHttpClientFactory>();
            client = httpClientFactory.CreateClient("SolvonixClient");
            DefaultTimeout = timeout;
            Instance = this;
        }

        /// <summary>
        /// The private constructor runs first, so client exists before BaseUrl is assigned. A null
        /// or empty Url leaves BaseAddress as the factory created it.
        /// </summary>
        public OAuthRestClient(IApiConfig apiConfig,
                               ISecureAccessTokenStorageProvider authTokenStorageProvider,
                               IUniqueClientIdentifierProvider uniqueClientIdProvider,
                               IHttpClientHandlerProvider httpClientProvider,
                               TimeSpan timeout) : this(httpClientProvider, timeout)
        {
            Instance = this;
            _authTokenStorageProvider = authTokenStorageProvider;
            _uniqueClientIdProvider = uniqueClientIdProvider;
            _authCredentials = apiConfig.AuthCredentials;
            _apiHeaders = apiConfig.Headers;
            _wagUrl = apiConfig.WagUrl;

            if (!string.IsNullOrEmpty(apiConfig.Url))
                BaseUrl = new Uri(apiConfig.Url);
        }

        /// <summary>
        /// BaseUrl and DefaultTimeout have no storage of their own; they read and write the
        /// HttpClient directly.
        /// </summary>
        public Uri BaseUrl
        {
            get => client.BaseAddress;
            set => client.BaseAddress = value;
        }

        public TimeSpan DefaultTimeout
        {
            get => client.Timeout;
            set => client.Timeout = value;
        }

        /// <summary>
        /// When true, EnsureRequestHeaders adds a bearer token and session cookies; when false,
        /// only the identity and WCSession headers go out.
        /// </summary>
        public bool RequiresAuth { get; set; }

        /// <summary>
        /// Adds the configured API headers with Add, which validates them. The identity headers go
        /// through TryAddWithoutValidation, which returns false rather than throwing when a header
        /// cannot be added. The timezone offset is TimeSpan text, so a zone five hours behind UTC
        /// sends -05:00:00.
        /// </summary>
        protected virtual void EnsureMinimalRequestHeaders(HttpRequestMessage msg)
        {
            // A null header list is handled like an empty one.
            if (_apiHeaders?.Any() == true)
                foreach (var keyValuePair in _apiHeaders)
                    msg.Headers.Add(keyValuePair.Key, keyValuePair.Value);

            msg.Headers.TryAddWithoutValidation(CLIENT_ANALYTICS_ID_HEADER, _uniqueClientIdProvider.GetAnalyticsUniqueId());
            msg.Headers.TryAddWithoutValidation(CLIENT_LAST_SESSION_END, _uniqueClientIdProvider.GetClientLastSessionDTS());
            msg.Headers.TryAddWithoutValidation(CLIENT_OS_TYPE, _uniqueClientIdProvider.GetClientOSType());
            msg.Headers.TryAddWithoutValidation(CLIENT_BUILD_NUMBER, CLIENT_BUILD_NUMBER_VALUE);
            msg.Headers.TryAddWithoutValidation(CLIENT_VERSION_NUMBER, _uniqueClientIdProvider.GetClientVersionNumber());
            msg.Headers.TryAddWithoutValidation(USER_AGENT, _uniqueClientIdProvider.GetAppUserAgent());
            msg.Headers.TryAddWithoutValidation(X_CLIENT_TIMEZONE_OFFSET, DateTimeOffset.Now.Offset.ToString());
            msg.Headers.TryAddWithoutValidation(CLIENT_ID_HEADER, _uniqueClientIdProvider.GetClientUniqueId());
        }

        /// <summary>
        /// With RequiresAuth set, loads the stored UserSession. If it is missing or invalid, a
        /// stored username and password select the resource refresh, otherwise the client refresh
        /// runs. A valid session only has its LastUpdated bumped. The session is then stored back
        /// so the next call reuses it. Identity headers and any non-empty WCSession values are
        /// added after that, whether or not auth is required.
        /// </summary>
        protected virtual async Task EnsureRequestHeaders(HttpRequestMessage msg)
        {
            if (RequiresAuth)
            {
                var userSession = await _authTokenStorageProvider.RetrieveSecureObject<UserSession>(_authCredentials.OAuthUrl, true).ConfigureAwait(false);
                if (userSession == null || !userSession.IsValid())
                {
                    if (!string.IsNullOrEmpty(userSession?.Username) && !string.IsNullOrEmpty(userSession?.Password))
                        userSession = await RefreshResourceTokenAsync(userSession).ConfigureAwait(false);
                    else
                        userSession = await RefreshClientTokenAsync().ConfigureAwait(false);
                }
                else
                    userSession.LastUpdated = DateTime.UtcNow;

                // A refresh that yields null lets the request go out without Authorization or auth
                // cookies instead of stopping here.
                if (userSession != null)
                {
                    _updateAnalyticsIdService.Value.UpdateAnalyticsId(userSession.ClientAnalyticsId);


                    msg.Headers.Authorization = new AuthenticationHeaderValue("Bearer", userSession.AccessToken);
                    msg.Headers.Add(WC_USERACTIVITY_HEADER, userSession.UserActivityCookie);
                    msg.Headers.Add(WC_AUTHENTICATION_HEADER, userSession.AuthenticationCookie);
                    // Storing here persists either the refreshed token or the new LastUpdated
                    // time.
                    await _authTokenStorageProvider.StoreSecureObject(_authCredentials.OAuthUrl, userSession, true).ConfigureAwait(false);
                }
            }

            EnsureMinimalRequestHeaders(msg);
            // This is read even when RequiresAuth is false, so once a WCSession is stored its
            // tokens ride on every request that takes the full header path.
            var session = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true);

            if (!string.IsNullOrEmpty(session?.WCToken))
                msg.Headers.Add(WCTOKEN_HEADER, session.WCToken);

            if (!string.IsNullOrEmpty(session?.WCTrustedToken))
                msg.Headers.Add(WCTRUSTEDTOKEN_HEADER, session.WCTrustedToken);

            if (!string.IsNullOrEmpty(session?.UserActivityCookie))
                msg.Headers.Add(WC_USERACTIVITY_HEADER, session.UserActivityCookie);

            if (!string.IsNullOrEmpty(session?.AuthenticationCookie))
                msg.Headers.Add(WC_AUTHENTICATION_HEADER, session.AuthenticationCookie);
        }

        /// <summary>
        /// An untyped response has no body to inspect, so null data is passed.
        /// </summary>
        private Task ExtractResponseHeaders(RestResponse response)
        {
            return ExtractResponseHeaders<object>(response, null);
        }

        /// <summary>
        /// Passes the deserialized body so a UserSession response can contribute its cookies.
        /// </summary>
        private Task ExtractResponseHeaders<T>(RestResponse<T> response)
        {
            return ExtractResponseHeaders(response, response.Data);
        }

        /// <summary>
        /// Persists a server-issued wctoken and wctrustedtoken pair, and does nothing unless both
        /// headers are present and non-empty. A pair that matches the stored WCSession returns
        /// without writing. Otherwise it builds a new WCSession, copies cookies from a UserSession
        /// body if there is one, and puts the WCSession's ToString result into the stored
        /// UserSession's AccessToken, creating that session if none exists.
        /// </summary>
        private async Task ExtractResponseHeaders<T>(RestResponse response, T responseData)
        {
            var hdrs = response.ResponseHeaders;
            string wcToken = null;
            string wcTrustedToken = null;
            UserSession userSession = null;

            // Only a UserSession body counts; any other type leaves userSession null.
            if (responseData != null && responseData is UserSession)
                userSession = responseData as UserSession;

            // Only the first value of a repeated header is used.
            if (hdrs.TryGetValues(WCTOKEN_HEADER, out var wcTokenHeaderValues))
                wcToken = wcTokenHeaderValues.FirstOrDefault();

            if (hdrs.TryGetValues(WCTRUSTEDTOKEN_HEADER, out var wcTrustedTokenValues))
                wcTrustedToken = wcTrustedTokenValues.FirstOrDefault();

            if (string.IsNullOrEmpty(wcToken) || string.IsNullOrEmpty(wcTrustedToken))
                return;

            var wcSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true);
            if (wcSession == null || !wcSession.IsSameSession(wcToken, wcTrustedToken))
            {
                wcSession = new WCSession {WCToken = wcToken, WCTrustedToken = wcTrustedToken};
                if (userSession != null)
                {
                    wcSession.UserActivityCookie = userSession.UserActivityCookie;
                    wcSession.AuthenticationCookie = userSession.AuthenticationCookie;
                }
                
                var hintToken = await _authTokenStorageProvider.RetrieveSecureObject<UserSession>(_authCredentials.OAuthUrl, true).ConfigureAwait(false);
                // An existing UserSession keeps its expiry and cookies; only its AccessToken is
                // replaced.
                if (hintToken != null)
                    hintToken.AccessToken = wcSession.ToString();
                else
                {
                    // ExpiresIn starts at 1500 and takes the body's value instead when the
                    // response itself was a UserSession.
                    hintToken = new UserSession
                    {
                        AccessToken = wcSession.ToString(),
                        ExpiresIn = 1500,
                        LastUpdated = DateTime.UtcNow
                    };
                    if (userSession != null)
                    {
                        hintToken.ExpiresIn = userSession.ExpiresIn;
                        hintToken.UserActivityCookie = userSession.UserActivityCookie;
                        hintToken.AuthenticationCookie = userSession.AuthenticationCookie;
                    }
                }

                await _authTokenStorageProvider.StoreSecureObject(_authCredentials.OAuthUrl, hintToken, true).ConfigureAwait(false);
            }
            else if (wcSession.IsSameSession(wcToken, wcTrustedToken))
            {
                return;
            }

            // Reached only when the pair is new, so the WCSession record is written after the
            // UserSession record.
            await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, wcSession, true);
        }

        /// <summary>
        /// Always builds the full headers. ignoreWcTokenHeader removes wctoken after it was added
        /// but leaves wctrustedtoken and the cookies in place.
        /// </summary>
        public async Task<RestResponse> RequestAsync(HttpRequestMessage request, bool ignoreWcTokenHeader = false)
        {
            await EnsureRequestHeaders(request);
            if (ignoreWcTokenHeader)
                request.Headers.Remove(WCTOKEN_HEADER);
            var response = await client.RequestAsync(request);
            await ExtractResponseHeaders(response);
            return response;
        }


        /// <summary>
        /// With minimalHeaders, the auth lookup and WCSession are skipped and only the API and
        /// identity headers are sent, but response headers are still harvested.
        /// </summary>
        public async Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage request, bool minimalHeaders = false)
        {


            if (minimalHeaders)
                EnsureMinimalRequestHeaders(request);
            else
                await EnsureRequestHeaders(request);

            var response = await client.RequestAsync<T>(request).ConfigureAwait(false);
            await ExtractResponseHeaders(response);
            return response;
        }

        /// <summary>
        /// Works the same as the overload above, but forwards autoTokenRefresh to
        /// client.RequestAsync. RefreshPasswordTokenAsync calls it with both flags true.
        /// </summary>
        public async Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage request, bool minimalHeaders = false, bool autoTokenRefresh = false)
        {


            if (minimalHeaders)
                EnsureMinimalRequestHeaders(request);
            else
                await EnsureRequestHeaders(request);

            var response = await client.RequestAsync<T>(request, autoTokenRefresh);
            await ExtractResponseHeaders(response);
            return response;
        }
        public async Task<RestResponse> RequestAsync(HttpRequestMessage request, System.Threading.CancellationToken token)
        {
            await EnsureRequestHeaders(request);
            var response = await client.RequestAsync(request);
            await ExtractResponseHeaders(response);
            return response;
        }

        /// <summary>
        /// Always builds the full headers and passes the token, plus false as the third argument,
        /// to the client call.
        /// </summary>
        public async Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage request, System.Threading.CancellationToken token)
        {
            await EnsureRequestHeaders(request);
            var response = await client.RequestAsync<T>(request, token, false);
            await ExtractResponseHeaders(response);
            return response;
        }

        /// <summary>
        /// Adds no headers and reads no response headers; the request goes out as given, with the
        /// root element name passed through.
        /// </summary>
        public async Task<RestResponse<T>> RequestAsync<T>(HttpRequestMessage request, string xmlRootElementName)
        {
            return await client.RequestAsync<T>(request, xmlRootElementName);
        }

        /// <summary>
        /// Like the overload above, this skips all header handling on both the request and the
        /// response.
        /// </summary>
        public async Task<RestResponse<T>> PostFormDataAsync<T>(string requestUri, MultipartFormDataContent dataContent, string xmlRootElementName)
        {
            return await client.PostFormDataAsync<T>(requestUri, dataContent, xmlRootElementName);
        }

        /// <summary>
        /// Posts the credentials' OAuth form fields to the OAuth URL. The result gets a LastUpdated
        /// stamp but is not stored here; EnsureRequestHeaders and RefreshTokensAsync store it. The
        /// wait is cleared in finally, so a thrown request still releases it.
        /// </summary>
        public async Task<UserSession> RefreshClientTokenAsync()
        {
            try
            {
                _restFlowControlService.Value.SetWait();

                var urlBuilder = new UriBuilder(_authCredentials.OAuthUrl);
                var request = new HttpRequestMessage(HttpMethod.Post, urlBuilder.Uri)
                {
                    Content = new FormUrlEncodedContent(_authCredentials.OAuthHeaders)
                };
                EnsureMinimalRequestHeaders(request);

                if (_apiHeaders?.Any() == true)
                    foreach (var keyValuePair in _apiHeaders)
                        request.Headers.Add(keyValuePair.Key, keyValuePair.Value);

                // Goes through the raw client rather than RequestAsync, so no stored token is
                // attached and no response headers are harvested.
                var response = await client.RequestAsync<UserSession>(request);
                if (response?.Data != null)
                    response.Data.LastUpdated = DateTime.UtcNow;
                return response?.Data;

            }
            finally
            {
                //Release the wait flow on new oauth requests
                _restFlowControlService.Value.ClearWait();
            }

        }

        /// <summary>
        /// Refreshes whether or not the stored session is still valid. A stored username and
        /// password select the resource refresh; anything else selects the client refresh. The
        /// result is stored under the OAuth URL even when it is null.
        /// </summary>
        public async Task<UserSession> RefreshTokensAsync()
        {
            try
            {
                _restFlowControlService.Value.SetWait();

                var authToken = await _authTokenStorageProvider.RetrieveSecureObject<UserSession>(_authCredentials.OAuthUrl, true).ConfigureAwait(false);

                if (!string.IsNullOrEmpty(authToken?.Username) && !string.IsNullOrEmpty(authToken?.Password))
                    authToken = await RefreshResourceTokenAsync(authToken).ConfigureAwait(false);
                else
                    authToken = await RefreshClientTokenAsync().ConfigureAwait(false);

                //Make sure we set the stored analytics ID, which is different from unique ID
                if (authToken != null)
                    _updateAnalyticsIdService.Value.UpdateAnalyticsId(authToken.ClientAnalyticsId);

                await _authTokenStorageProvider.StoreSecureObject(_authCredentials.OAuthUrl, authToken, true);

                return authToken;

            }
            finally
            {
                _restFlowControlService.Value.ClearWait();
            }
        }

        /// <summary>
        /// Dispatches on AuthTokenType, and only the password path uses autoTokenRefresh. Any other
        /// type throws ArgumentOutOfRangeException, and the wait is still cleared.
        /// </summary>
        public async Task<UserSession> RefreshResourceTokenAsync(UserSession userSession, bool autoTokenRefresh = false)
        {
            try
            {
                _restFlowControlService.Value.SetWait();
                switch (userSession.AuthTokenType)
                {
                    case AuthTokenType.Password:
                        return await RefreshPasswordTokenAsync(userSession, autoTokenRefresh);
                    case AuthTokenType.Google:
                        return await RefreshGoogleTokenAsync(userSession);
                    case AuthTokenType.Apple:
                        return await RefreshAppleTokenAsync(userSession);
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            finally
            {
                _restFlowControlService.Value.ClearWait();
            }
        }

        /// <summary>
        /// Posts a password grant built from the session's stored username and password. On success
        /// it splits the access token on ':' into wctoken and wctrustedtoken, so "abc:xyz" gives
        /// "abc" and "xyz". A stored WCSession that matches this pair is kept; otherwise it is
        /// replaced with the new pair and cookies. The WCSession is written back in either case.
        /// </summary>
        public async Task<UserSession> RefreshPasswordTokenAsync(UserSession token, bool autoTokenRefresh = false)
        {
            var urlBuilder = new UriBuilder(_authCredentials?.OAuthUrl);

            // These travel as form fields in the request body, not as HTTP headers.
            var headers = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>(CLIENT_ID_HEADER, _authCredentials?.ResourceClientId),
                new KeyValuePair<string, string>("username", token.Username),
                new KeyValuePair<string, string>("password", token.Password),
                new KeyValuePair<string, string>("AuthType", "AutoRefresh"),

            };

            var request = new HttpRequestMessage(HttpMethod.Post, urlBuilder?.Uri)
            {
                Content = new FormUrlEncodedContent(headers)
            };

            if (_apiHeaders?.Any() == true)
                foreach (var keyValuePair in _apiHeaders)
                    request.Headers.Add(keyValuePair.Key, keyValuePair.Value);

            // Minimal headers mean the refresh call carries no bearer token, while
            // ExtractResponseHeaders still processes the response.
            var resp = await RequestAsync<UserSession>(request, true, true);

            if (resp?.Data != null)
            {
                resp.Data.LastUpdated = DateTime.UtcNow;
                // Copied so the returned session keeps the credentials that RefreshTokensAsync and
                // EnsureRequestHeaders check before choosing the resource refresh.
                resp.Data.Username = token.Username;
                resp.Data.Password = token.Password;

                //Update and refresh WC session token if access_token information exists
                if (resp?.Data?.AccessToken != null)
                {
                    var wcTokens = resp?.Data?.AccessToken?.Split(':');
                    var wcSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true);

                    if (wcSession == null || !wcSession.IsSameSession(wcTokens[0], wcTokens[1]))
                    {
                        wcSession = new WCSession
                        {
                            WCToken = wcTokens[0],
                            WCTrustedToken = wcTokens[1],
                            UserActivityCookie = resp?.Data?.UserActivityCookie,
                            AuthenticationCookie = resp?.Data?.AuthenticationCookie
                        };
                    }

                    await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, wcSession, true);
                }
            }

            return resp?.Data;
        }
         
        /// <summary>
        /// Signs on again with the last signed-in Google user's ID token and the stored username.
        /// The returned pair is joined with ':' into AccessToken, the same form
        /// RefreshPasswordTokenAsync splits. The stored WCSession is updated in place, or created
        /// if missing. The session is returned but not stored here.
        /// </summary>
        private async Task<UserSession> RefreshGoogleTokenAsync(UserSession userSession)
        {
            var signedInUser = await _googleAuthService.Value.GetLastSignedInUser();
            // IsFromIOS is sent lowercased, so True becomes "true".
            var googleSignOnRequest = new GoogleSignOnRequest
            {

                LogonId = userSession.Username,
                GAuthToken = signedInUser.IdToken,
                IsFromiOS = _googleAuthService.Value.IsFromIOS().ToString().ToLower()
            };
            var response = await _googleAuthClient.Value.GoogleSignOnAsync(googleSignOnRequest);

            userSession.AccessToken = response.WCToken + ":" + response.WCTrustedToken;
            userSession.LastUpdated = DateTime.Now;
            userSession.AuthenticationCookie = response.AuthenticationCookie;
            userSession.UserActivityCookie = response.UserActivityCookie;
            userSession.ClientAnalyticsId = response.ClientAnalyticsId;
            var wcSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true) ?? new WCSession();
            wcSession.WCToken = response.WCToken;
            wcSession.WCTrustedToken = response.WCTrustedToken;
            wcSession.AuthenticationCookie = response.AuthenticationCookie;
            wcSession.UserActivityCookie = response.UserActivityCookie;

            await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, wcSession, true);
            return userSession;
        }

        /// <summary>
        /// Returns null when the coordinator or the session is missing or no token is obtained.
        /// Otherwise it follows the Google path using the Apple sign-on response.
        /// </summary>
        private async Task<UserSession> RefreshAppleTokenAsync(UserSession userSession)
        {

            if (_appleSignInCoordinator.Value == null || userSession == null)
                return null;
            // A null result and an empty token both count as no token.
            var token = (await _appleSignInCoordinator.Value.GetAppleSignInInfoAsync(null))?.Token;

            if (string.IsNullOrEmpty(token)) return null;

            var appleSignOnRequest = new SignInWithAppleSignInRequest
            {
                logonId = userSession.Username,
                token = token,
            };

            var response = await _appleAuthClient.Value.AppleSignOnAsync(appleSignOnRequest);

            userSession.AccessToken = response.WCToken + ":" + response.WCTrustedToken;
            userSession.LastUpdated = DateTime.Now;
            userSession.UserActivityCookie = response.UserActivityCookie;
            userSession.AuthenticationCookie = response.AuthenticationCookie;
            userSession.ClientAnalyticsId = response.ClientAnalyticsId;

            var wcSession = await _authTokenStorageProvider.RetrieveSecureObject<WCSession>(_wcSessionId, true) ?? new WCSession();
            wcSession.WCToken = response.WCToken;
            wcSession.WCTrustedToken = response.WCTrustedToken;
            wcSession.AuthenticationCookie = response.AuthenticationCookie;
            wcSession.UserActivityCookie = response.UserActivityCookie;

            await _authTokenStorageProvider.StoreSecureObject(_wcSessionId, wcSession, true);
            return userSession;
        }
        /// <summary>
        /// Removes only the WCSession record. The UserSession under the OAuth URL remains, so
        /// EnsureRequestHeaders can still attach a bearer token.
        /// </summary>
        public void Sanitize()
        {
            _authTokenStorageProvider.RemoveSecureObject(_wcSessionId, true);
        }
    }
}
