/*
 * Builds HTTP requests for sign-in, token refresh, social account checks and password changes,
 * sends each one through the injected REST client, and returns the deserialized data from the
 * response. Session calls post form-encoded fields to the app's OAuth endpoints, while the Apple
 * and Google calls post JSON bodies. The password update calls report success only when they get
 * one specific status code. The Auth0 calls build their URL from the configured domain and go
 * through separate client methods. The resource-owner flow also picks its client method by runtime
 * platform and rewraps REST failures as Unauthorized.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Constants.Http;
using Solvonix.Core.Entities.Enums.Auth;
using Solvonix.Core.Entities.Exceptions;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Services.Auth;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Auth.Apple;
using Solvonix.Core.Entities.Models.Auth.Google;
using Solvonix.Core.Entities.Models.Http;
using Xamarin.Forms;

namespace Solvonix.Core.Entities.Implementations.Services.Auth
{
    public class AuthService : IAuthService
    {
        private readonly IRestClient _restClient;

        public AuthService(IRestClient restClient)
        {
            _restClient = restClient;
        }

        /// <summary>
        /// Requests a guest session and sends the configured OAuth header set unchanged as the form
        /// body. Because true.ToString() yields "True", the query carries includeConfig=True.
        /// </summary>
        public async Task<UserSession> RefreshGuestTokenAsync()
        {
            var oAuthUrl = new UriBuilder(UrlConstants.OAuthUrl);
            oAuthUrl.AppendQueryParameter("includeConfig", true.ToString());

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri)
            {
                Content = new FormUrlEncodedContent(AppSettings.ApiConfig.OAuthHeaders)
            };

            RestResponse<UserSession> resp = await _restClient.RequestAsync<UserSession>(message, null, false);

            // Only Data is passed back, and the status code is not checked here.
            return resp.Data;
        }

        /// <summary>
        /// Uses the same password grant as LoginAsync, tagged AutoRefresh. The caller supplies the
        /// signature hash instead of it being computed here, and no merge-cart or captcha fields
        /// are sent.
        /// </summary>
        public async Task<UserSession> RefreshPasswordTokenAsync(string hash, string userName, string password)
        {
            var oAuthUrl = new UriBuilder(UrlConstants.OAuthResourceUrl);
            oAuthUrl.AppendQueryParameter("includeConfig", true.ToString());

            List<KeyValuePair<string, string>> content = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>("client_id", AppSettings.ApiConfig.OAuthResourceClientId),
                new KeyValuePair<string, string>("username", userName),
                new KeyValuePair<string, string>("password", password),
                new KeyValuePair<string, string>("AuthType", "AutoRefresh"),
                new KeyValuePair<string, string>("Signature", hash)
            };

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri)
            {
                Content = new FormUrlEncodedContent(content)
            };

            RestResponse<UserSession> resp = await _restClient.RequestAsync<UserSession>(message, null, false);

            return resp.Data;
        }

        public async Task<UserSession> LoginAsync(string username, string password, string captchaToken, bool tryMergeCart = false)
        {
            // The signature comes from M5HashUtils.CreateMd5Hash over the username, the password
            // and the current UTC date formatted as yyyy-MM-dd in invariant culture. A login one
            // minute before UTC midnight and one a minute after therefore hash different date
            // strings.
            string hash = M5HashUtils.CreateMd5Hash(username, password, DateTime.UtcNow.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            // Unlike the refresh calls, this request adds no includeConfig query parameter.
            var oAuthUrl = new UriBuilder(UrlConstants.OAuthResourceUrl);

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri);

            List<KeyValuePair<string, string>> content = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("client_id", AppSettings.ApiConfig.OAuthResourceClientId),
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>("username", username),
                new KeyValuePair<string, string>("password", password),
                new KeyValuePair<string, string>("AuthType", "ManualLogin"),
                new KeyValuePair<string, string>("mergeCart", tryMergeCart ? "true" : "false"),
                new KeyValuePair<string, string>("Signature", hash),
                new KeyValuePair<string, string>("captchaToken", captchaToken)
            };

            message.Content = new FormUrlEncodedContent(content);

            RestResponse<UserSession> resp = await _restClient.RequestAsync<UserSession>(message, null, false);

            return resp.Data;
        }

        /// <summary>
        /// Exchanges an Auth0 access token for an app session. isManualLogin chooses between the
        /// ManualLogin and AutoRefresh authType values, and the auth0_user field is sent even when
        /// the caller leaves it at its default.
        /// </summary>
        public async Task<UserSession> ExchangeAuth0TokenAsync(string accessToken, string username, bool tryMergeCart = false, bool isManualLogin = false, string auth0userId = "")
        {
            var oAuthUrl = new UriBuilder(UrlConstants.Auth0ResourceUrl);
            oAuthUrl.AppendQueryParameter("includeConfig", true.ToString());

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri);

            List<KeyValuePair<string, string>> content = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("client_id", AppSettings.ApiConfig.OAuthResourceClientId),
                new KeyValuePair<string, string>("userName", username),
                new KeyValuePair<string, string>("auth0Token", accessToken),
                new KeyValuePair<string, string>(
                    "authType",
                    isManualLogin ? "ManualLogin" : "AutoRefresh"),
                new KeyValuePair<string, string>("mergeCart", tryMergeCart ? "true" : "false"),
                new KeyValuePair<string, string>("auth0_user", auth0userId)
            };

            message.Content = new FormUrlEncodedContent(content);

            RestResponse<UserSession> resp = await _restClient.RequestAsync<UserSession>(message, null, false);
            // A returned session is marked as an Auth0 token type, and a null Data is passed back
            // untouched.
            if (resp.Data != null)
            {
                resp.Data.AuthTokenType = AuthTokenType.Auth0;
            }

            return resp.Data;
        }

        /// <summary>
        /// Posts the Apple token and email as JSON. MergeCart is sent as the string "true" or
        /// "false" rather than a boolean, as in the other request models here.
        /// </summary>
        public async Task<SocialSignInResponse> SignInWithAppleAsync(string email, string token, bool tryMergeCart = false)
        {
            var request = new AppleSignInRequest
            {
                Token = token,
                LogonId = email,
                MergeCart = tryMergeCart ? "true" : "false"
            };

            var oAuthUrl = new UriBuilder(UrlConstants.AppleSignIn);

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri);
            message.AddJsonContent(request);

            var response = await _restClient.RequestAsync<SocialSignInResponse>(message, null, false);
            return response.Data;
        }

        public async Task<SocialSignInResponse> SignInWithGoogleAsync(string email, string token, bool tryMergeCart = false)
        {
            var oAuthUrl = new UriBuilder(UrlConstants.GoogleSignOn);
            // Google sign-in adds responseFormat=json to the query, which the Apple sign-in call
            // does not do.
            oAuthUrl.AppendQueryParameter("responseFormat", "json");

            // IsFromiOS is decided at run time by comparing the Xamarin.Forms runtime platform
            // with iOS, and the result is sent as a string.
            var request = new GoogleSignInRequest
            {
                GAuthToken = token,
                LogonId = email,
                IsFromiOS = Device.RuntimePlatform == Device.iOS ? "true" : "false",
                MergeCart = tryMergeCart ? "true" : "false"
            };

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri);
            message.AddJsonContent(request);

            var resp = await _restClient.RequestAsync<SocialSignInResponse>(message, null, false);

            return resp.Data;
        }

        public async Task<AppleCheckUserResponse> CheckAppleUserAsync(AppleAccountInfo appleInfo)
        {
            // AppleAuthToken decides which token is sent. When it is present, Token is null and
            // IsTokenRequired is "true". When it is null, the plain Token is sent and
            // IsTokenRequired is "false".
            var request = new AppleCheckUserRequest
            {
                FirstName = appleInfo.FirstName,
                LastName = appleInfo.LastName,
                Email = appleInfo.Email,
                AppleAuthToken = appleInfo.AppleAuthToken,
                Token = appleInfo.AppleAuthToken == null ? appleInfo.Token : null,
                IsTokenRequired = appleInfo.AppleAuthToken != null ? "true" : "false"
            };

            var oAuthUrl = new UriBuilder(UrlConstants.CheckAppleUser);
            oAuthUrl.AppendQueryParameter("responseFormat", "json");
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri);
            message.AddJsonContent(request);
            var response = await _restClient.RequestAsync<AppleCheckUserResponse>(message, null, false);
            return response.Data;
        }

        public async Task<GoogleCheckUserResponse> CheckGoogleUserAsync(string token)
        {
            // The URL and one-tap fields are fixed values, so only the token and the platform flag
            // vary between calls.
            var request = new GoogleCheckUserRequest
            {
                GAuthToken = token,
                currentURL = "",
                IsGoogleOneTap = "false",
                IsFromiOS = Device.RuntimePlatform == Device.iOS ? "true" : "false"
            };

            var oAuthUrl = new UriBuilder(UrlConstants.CheckGoogleUser);
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri);
            message.AddJsonContent(request);

            var response = await _restClient.RequestAsync<GoogleCheckUserResponse>(message, null, false);

            return response.Data;
        }

        /// <summary>
        /// The email string itself is handed to AddJsonContent as the whole body. Success means
        /// exactly 202 Accepted, so any other status, including 200, returns false.
        /// </summary>
        public async Task<bool> PasswordResetAsync(string email)
        {
            var oAuthUrl = new UriBuilder(UrlConstants.ResetPassword);

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Put, oAuthUrl.Uri);
            message.AddJsonContent(email);

            var resp = await _restClient.RequestAsync(message);

            return resp.StatusCode == HttpStatusCode.Accepted;
        }

        /// <summary>
        /// This method is not async and returns the client's task directly, so the response is
        /// discarded and errors surface only through that task. Newtonsoft serializes the anonymous
        /// object with the property names partnerId and pw.
        /// </summary>
        public Task PartnerLoginAsync(string partnerId, string password)
        {
            var endpoint = new UriBuilder(UrlConstants.PartnerSignIn);

            var body = new
            {
                partnerId,
                pw = password
            };

            var message = new HttpRequestMessage(HttpMethod.Post, endpoint.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };

            return _restClient.RequestAsync(message);
        }

        /// <summary>
        /// Success means exactly 204 No Content, unlike PasswordResetAsync, which expects 202. Only
        /// the status code is read after the ConfigureAwait(false) continuation.
        /// </summary>
        public async Task<bool> UpdatePasswordAsync(string newPassword)
        {
            var oAuthUrl = new UriBuilder(UrlConstants.UpdatePassword);

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Put, oAuthUrl.Uri);
            message.AddJsonContent(newPassword);

            var resp = await _restClient.RequestAsync(message).ConfigureAwait(false);

            return resp.StatusCode == HttpStatusCode.NoContent;
        }

        /// <summary>
        /// Asks the identity provider to start a password change for this email on the fixed
        /// "solvonix-ext" connection. The result is not inspected, and the method completes once
        /// the request finishes.
        /// </summary>
        public async Task UpdateAuth0PasswordAsync(string username)
        {
            var auth0Config = AppSettings.Auth0Config;
            var resetPasswordEndpoint =
                $"https://{auth0Config.Auth0Domain}{UrlConstants.Auth0UpdatePassword}";
            var oAuthUrl = new UriBuilder(resetPasswordEndpoint);

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, oAuthUrl.Uri);
            request.AddJsonContent(new
            {
                client_id = auth0Config.Auth0ClientId,
                email = username,
                connection = "solvonix-ext"
            });

            // The call is awaited so request errors reach the caller, although the returned
            // response is never read.
            var result = await _restClient.RequestAuth0RestClientAsync<RestResponse>(request, false);
        }

        /// <summary>
        /// Runs the password grant against the configured Auth0 token endpoint, taking the client
        /// id, client secret, audience and scopes from Auth0Config.
        /// </summary>
        public async Task<Auth0Response> GetTokenUsingResourceOwnerPasswordFlowAsync(string username, string password)
        {
            try
            {
                Auth0Config auth0Config = AppSettings.Auth0Config;
                string auth0tokenEndpoint = $"https://{auth0Config.Auth0Domain}{UrlConstants.Auth0Token}";

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, auth0tokenEndpoint);
                List<KeyValuePair<string, string>> keyValues = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("grant_type", "password"),
                    new KeyValuePair<string, string>("client_id", auth0Config.Auth0ClientId),
                    new KeyValuePair<string, string>("client_secret", auth0Config.Auth0ClientSecret),
                    new KeyValuePair<string, string>("username", username),
                    new KeyValuePair<string, string>("password", password),
                    new KeyValuePair<string, string>("audience", auth0Config.Auth0Audience),
                    new KeyValuePair<string, string>("scope", auth0Config.Auth0Scopes),
                };

                request.Content = new FormUrlEncodedContent(keyValues);
                // Android goes through the Auth0-specific client method, while every other
                // platform uses the request path without default headers.
                var result = Device.RuntimePlatform == Device.Android
                    ? await _restClient.RequestAuth0RestClientAsync<Auth0Response>(request, true)
                    : await _restClient.RequestWithoutDefaultHeadersAsync<Auth0Response>(request);

                return result.Data;
            }
            catch (Exception ex)
            {
                // A RestException is replaced by a new one that keeps the original as its inner
                // exception and carries a made-up 401 response, so callers see any REST failure in
                // this flow as Unauthorized. Any other exception is rethrown unchanged, keeping
                // its stack trace.
                if (ex is RestException)
                {
                    throw new RestException(null, ex,
                        new HttpResponseMessage()
                        {
                            StatusCode = HttpStatusCode.Unauthorized
                        });
                }

                throw;
            }
        }
    }
}
