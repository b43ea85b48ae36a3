/*
 * Builds and sends signed payment-gateway requests that register a mobile app instance, open a
 * session, set up a session key, and exchange encrypted card data or an authenticated wallet blob
 * for tokens. Each public call follows the same steps. It builds a request whose expiration time
 * comes from the configuration provider, appends an endpoint path to Client.BaseUrl, lets the
 * request factory create the HTTP message, signs the serialized request into an X-Signature header
 * and sends it. TryValidateResult then rejects a bad result before the response data is returned.
 * Either SetBaseUri overload can replace the address that later calls use.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    /// <summary>
    /// Relies on BaseClient for the Client instance whose BaseUrl and RequestAsync every call uses;
    /// the constructor passes the configuration, token storage, HTTP handler and client-id provider
    /// to that base.
    /// </summary>
    public class PaymentClient : BaseClient, IPaymentClient
    {
        private readonly IApiConfiguration _apiConfiguration;
        private readonly IWebEpsRequestFactory _webEpsRequestFactory;
        private readonly ICrytographyService _crytographyService;
        private readonly IUniqueClientIdentifierProvider _uniqueClientIdentifierProvider;
        /// <summary>
        /// Taken from the configuration passed to the constructor, it supplies each request's
        /// expiration time plus the company number, API key and API secret.
        /// </summary>
        private readonly IWebEPSConfigurationProvider _webEPSConfigurationProvider;
        /// <summary>
        /// Used only by the parameterless SetBaseUri to look up the gateway address.
        /// </summary>
        private readonly IWebEPSUrlClient _webEPSUrlClient;

        public PaymentClient(
            IWebEpsRequestFactory webEpsRequestFactory,
            ICrytographyService crytographyService,
            IApiConfiguration confiuration,
            ISecureAccessTokenStorageProvider secureStorage,
            IHttpClientHandlerProvider httpClientProvider,
            IUniqueClientIdentifierProvider uniqueClientIdProvider,
            IWebEPSUrlClient webEPSUrlClient) : base (
            confiuration,
            secureStorage,
            httpClientProvider,
            uniqueClientIdProvider)
        {
            _apiConfiguration = confiuration;
            _webEpsRequestFactory = webEpsRequestFactory;
            _crytographyService = crytographyService;
            _uniqueClientIdentifierProvider = uniqueClientIdProvider;
            _webEPSConfigurationProvider = confiuration.APIConfiguration.FenviviaConfig;
            _webEPSUrlClient = webEPSUrlClient;
        }

        /// <summary>
        /// Signs the session request with the client private key. An HTTP 401 reported as a
        /// SALException does not throw here; it returns a response with IsValid false instead.
        /// </summary>
        public async Task<InitializeMobileSessionResponse> InitializeMobileSession(string clientPrivateKey)
        {

            RestResponse<InitializeMobileSessionResponse> result = null;
            HttpRequestMessage message = null;

            try
            {
                var request = new InitializeMobileSessionRequest(_webEPSConfigurationProvider.GetRequestExpirationDateTimeUTC(), _webEPSConfigurationProvider.WebEpsCompanyNumber.ToString());

                var uriBuilder = new UriBuilder(Client.BaseUrl);

                uriBuilder.AppendUrlSegment("/EndpointAdministration/InitializeMobileSession");
                message = _webEpsRequestFactory.CreateHttpRequestMessage(uriBuilder.Uri, request);

                // The signature covers JsonConvert's serialization of the request object encoded
                // as UTF-8, so the request must be fully populated before this line; anything
                // changed afterwards would not be covered.
                string encodedRequestSignature = _crytographyService.SignContent(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)), clientPrivateKey);
                message.Headers.Add("X-Signature", encodedRequestSignature);

                // The await sits inside the try, so transport errors and SALExceptions from
                // RequestAsync reach the catch, and result is still null there because the
                // assignment never completes.
                result = await Client.RequestAsync<InitializeMobileSessionResponse>(message, false);
            }
            catch (Exception ex)
            {
                // Only a SALException carrying 401 becomes IsValid false; every other exception is
                // wrapped together with whatever message was built so far, which is null if the
                // failure came before the factory call.
                if (ex is SALException && ((SALException)ex).StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new InitializeMobileSessionResponse { IsValid = false };
                }
                throw new WebEpsException<InitializeMobileSessionResponse>(result, message, ex);
            }

            // Runs outside the try, so its WebEpsException reaches the caller directly instead of
            // being wrapped a second time.
            TryValidateResult(result, message);

            return result.Data;
        }

        /// <summary>
        /// Takes no private key, so instead of a client signature it authenticates with the
        /// configured API key in X-Key and a hash of the serialized request keyed by the API
        /// secret.
        /// </summary>
        public async Task<RegisterMobileApplicationResponse> RegisterMobileApplication(string clientPublicKeyFormat, string clientPublicKey)
        {

            RestResponse<RegisterMobileApplicationResponse> result = null;
            HttpRequestMessage message = null;

            try
            {
                var uriBuilder = new UriBuilder(Client.BaseUrl);

                uriBuilder.AppendUrlSegment("/EndpointAdministration/RegisterMobileApplication");

                var request = new RegisterMobileApplicationRequest(
                   _webEPSConfigurationProvider.GetRequestExpirationDateTimeUTC())
                {
                    ClientPublicKeyFormat = clientPublicKeyFormat,
                    ClientPublicKey = clientPublicKey,
                    InstanceId = _uniqueClientIdentifierProvider.GetClientUniqueId().Replace("-", string.Empty)
                };

                message = _webEpsRequestFactory.CreateHttpRequestMessage(uriBuilder.Uri, request);

                message.Headers.Add("X-Key", _webEPSConfigurationProvider.WebEpsApiKey);
                string encodedRequestSignature = _crytographyService.HashContent(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)), _webEPSConfigurationProvider.WebEpsApiSecret);
                message.Headers.Add("X-Signature", encodedRequestSignature);

                result = await Client.RequestAsync<RegisterMobileApplicationResponse>(message, false).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw new WebEpsException<RegisterMobileApplicationResponse>(result, message, ex);
            }

            TryValidateResult(result, message);

            return result.Data;
        }

        /// <summary>
        /// Sends the public key and its format, signed with clientPrivateKey.
        /// </summary>
        public async Task<InitializeSessionKeyResponse> InitializeSessionKey(string clientPrivateKey, string clientPublicKey, string clientPublicKeyFormat)
        {

            RestResponse<InitializeSessionKeyResponse> result = null;
            HttpRequestMessage message = null;

            try
            {
                var uriBuilder = new UriBuilder(Client.BaseUrl);

                uriBuilder.AppendUrlSegment("/EndpointAdministration/InitializeSessionKey");

                var request = new InitializeSessionKeyRequest(_webEPSConfigurationProvider.GetRequestExpirationDateTimeUTC())
                {
                    ClientPublicKey = clientPublicKey,
                    ClientPublicKeyFormat = clientPublicKeyFormat.ToUpper(),
                };

                message = _webEpsRequestFactory.CreateHttpRequestMessage(uriBuilder.Uri, request);

                string encodedRequestSignature = _crytographyService.SignContent(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)), clientPrivateKey);
                message.Headers.Add("X-Signature", encodedRequestSignature);

                result = await Client.RequestAsync<InitializeSessionKeyResponse>(message, false);
            }
            catch (Exception ex)
            {
                throw new WebEpsException<InitializeSessionKeyResponse>(result, message, ex);
            }

            TryValidateResult(result, message);

            return result.Data;
        }

        /// <summary>
        /// Exchanges an encrypted card number and its expiration date for tokens; the entry mode is
        /// fixed to credit card entry.
        /// </summary>
        public async Task<GetTokensForAccountNumberResponse> GetTokensForAccountNumber(string clientPrivateKey, EncryptionInfo encryptionInfo, DateTime expirationDate)
        {
            RestResponse<GetTokensForAccountNumberResponse> result = null;
            HttpRequestMessage message = null;

            try
            {
                var uriBuilder = new UriBuilder(Client.BaseUrl);

                uriBuilder.AppendUrlSegment("/EncryptedTokenAdministration/GetTokensForAccountNumber");

                var request = new GetTokensForAccountNumberRequest(_webEPSConfigurationProvider.GetRequestExpirationDateTimeUTC())
                {
                    AccountNumber = encryptionInfo,
                    ExpirationDate = expirationDate,
                    EntryMode = EntryMode.CreditCardEntry,
                };

                message = _webEpsRequestFactory.CreateHttpRequestMessage(uriBuilder.Uri, request);

                string encodedRequestSignature = _crytographyService.SignContent(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)), clientPrivateKey);
                message.Headers.Add("X-Signature", encodedRequestSignature);

                result = await Client.RequestAsync<GetTokensForAccountNumberResponse>(message, false);
            }
            catch (Exception ex)
            {
                throw new WebEpsException<GetTokensForAccountNumberResponse>(result, message, ex);
            }

            TryValidateResult(result, message);

            return result.Data;
        }

        /// <summary>
        /// Both the security code check and the address check are always requested; the account
        /// prefix and length are passed through unchanged.
        /// </summary>
        public async Task<ValidateEncryptedAccountResponse> GetValidateEncryptedAccount(string clientPrivateKey, EncryptionInfo encryptionInfo, EncryptionInfo cvvEncInfo, DateTime expirationDate, CustomerAccount customerAccount, string accountSixDigitsNumberPrefix, int accountNumberLength)
        {
            RestResponse<ValidateEncryptedAccountResponse> result = null;
            HttpRequestMessage message = null;

            try
            {
                var uriBuilder = new UriBuilder(Client.BaseUrl);

                uriBuilder.AppendUrlSegment("/AccountAdministration/ValidateEncryptedAccount");

                var request = new GetValidateEncryptedAccountRequest(_webEPSConfigurationProvider.GetRequestExpirationDateTimeUTC())
                {
                    ValidateAccountSecurityCode = true,
                    ValidateAccountAddress = true,
                    CustomerAccount = customerAccount,
                    AccountNumber = encryptionInfo,
                    AccountSecurityCode = cvvEncInfo,
                    AccountNumberLength = accountNumberLength,
                    AccountNumberPrefix = accountSixDigitsNumberPrefix,
                    ExpirationDate = expirationDate,
                };


                message = _webEpsRequestFactory.CreateHttpRequestMessage(uriBuilder.Uri, request);

                string encodedRequestSignature = _crytographyService.SignContent(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)), clientPrivateKey);
                message.Headers.Add("X-Signature", encodedRequestSignature);

                result = await Client.RequestAsync<ValidateEncryptedAccountResponse>(message, false);
            }
            catch (Exception ex)
            {
                throw new WebEpsException<ValidateEncryptedAccountResponse>(result, message, ex);
            }

            TryValidateResult(result, message);

            // Beyond the common checks, the response must carry Tokens that pass
            // ValidatePaymentTokens; otherwise a WebEpsException with no inner exception is thrown
            // even though the HTTP call itself succeeded.
            if(result.Data?.Tokens == null || !result.Data.Tokens.ValidatePaymentTokens())
            {
                throw new WebEpsException<ValidateEncryptedAccountResponse>(result, message, null);
            }

            return result.Data;
        }

        /// <summary>
        /// The blob is sent unchanged, with the payment type fixed to the single wallet type set
        /// below.
        /// </summary>
        public async Task<GetTokensForAuthenticatedPaymentDataResponse> GetTokensForAuthenticatedPaymentData(string clientPrivateKey, string applePayBlob)
        {
            RestResponse<GetTokensForAuthenticatedPaymentDataResponse> result = null;
            HttpRequestMessage message = null;

            try
            {
                var uriBuilder = new UriBuilder(Client.BaseUrl);

                uriBuilder.AppendUrlSegment("/EncryptedTokenAdministration/GetTokensForAuthenticatedPaymentData");

                var request = new GetTokensForAuthenticatedPaymentDataRequest(_webEPSConfigurationProvider.GetRequestExpirationDateTimeUTC())
                {
                    AuthenticatedPaymentDetails = new AuthenticatedPaymentDetails()
                    {
                        AuthenticatedPaymentBlob = applePayBlob,
                        AuthenticatedPaymentType = AuthenticatedPaymentType.Apple
                    }
                };


                message = _webEpsRequestFactory.CreateHttpRequestMessage(uriBuilder.Uri, request);

                string encodedRequestSignature = _crytographyService.SignContent(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(request)), clientPrivateKey);
                message.Headers.Add("X-Signature", encodedRequestSignature);

                result = await Client.RequestAsync<GetTokensForAuthenticatedPaymentDataResponse>(message, false);
            }
            catch (Exception ex)
            {
                throw new WebEpsException<GetTokensForAuthenticatedPaymentDataResponse>(result, message, ex);
            }

            TryValidateResult(result, message);

            return result.Data;
        }

        /// <summary>
        /// Throws a WebEpsException carrying the result and message, with no inner exception, when
        /// the result is null, the status is anything other than 200 OK, or Data is null. Because
        /// it returns only when all three checks pass, callers can read result.Data without further
        /// null checks.
        /// </summary>
        private void TryValidateResult<TResponse>(RestResponse<TResponse> result, HttpRequestMessage message)
            where TResponse : class
        {
            string errorString = null;

            if (result == null)
            {
                errorString = "The API response result value is null";
            }
            else if (result.StatusCode != HttpStatusCode.OK)
            {
                errorString = string.Format("The API returned HTTP status code: {0}", result.StatusCode);
            }
            else if (result.Data == null)
            {
                errorString = "The API response data object is null";
            }

            if (errorString != null)
            {
                throw new WebEpsException<TResponse>(result, message, null);
            }
        }

        /// <summary>
        /// An empty or null answer keeps the current base URL. Any exception, including one from an
        /// invalid URI string, is swallowed, so later calls keep the previous address.
        /// </summary>
        public async Task SetBaseUri()
        {
            try
            {
                var res = await _webEPSUrlClient.GetEPSUrl().ConfigureAwait(false);

                if (!string.IsNullOrEmpty(res))
                {
                    Client.BaseUrl = new Uri(res);
                }
            }
            catch
            {
            }
        }

        public void SetBaseUri(string url)
        {
            // A null or empty url falls back to the built-in default address; any other value must
            // be an absolute URI or the Uri constructor throws UriFormatException.
            Client.BaseUrl = string.IsNullOrEmpty(url) ? new Uri("https://webeps.servereps.com/WebEPS/v1.2") : new Uri(url);
        }
    }
}
