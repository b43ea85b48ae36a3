/*
 * Turns a WebEPS request object into a JSON POST HttpRequestMessage that carries the headers the
 * service expects. Each public overload casts its argument to BaseWebEPSRequest and hands it to
 * one private builder. That builder reads company, store and time-offset values from the WebEPS
 * configuration taken in the constructor, the timeout from the API configuration, and an instance
 * id from the client identifier provider. A new message is built on every call.
 */
using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Solvonix.DataObjects;

namespace Solvonix.SAL.Factories
{
    public class WebEpsRequestFactory : IWebEpsRequestFactory
    {
        private readonly ICrytographyService _crytographyService;
        private readonly IApiConfiguration _apiConfiguration;
        private readonly IUniqueClientIdentifierProvider _uniqueClientIdProvider;
        private readonly IWebEPSConfigurationProvider _webEPSConfigurationProvider;

        /// <summary>
        /// Reads configuration.APIConfiguration.FenviviaConfig only once, here, so later changes to
        /// that property are not seen by this factory.
        /// </summary>
        public WebEpsRequestFactory(ICrytographyService crytographyService, IApiConfiguration configuration, IUniqueClientIdentifierProvider uniqueClientIdProvider)
        {
            _crytographyService = crytographyService;
            _apiConfiguration = configuration;
            _webEPSConfigurationProvider = configuration.APIConfiguration.FenviviaConfig;
            _uniqueClientIdProvider = uniqueClientIdProvider;
        }

        #region IWebEpsRequestFactory Members

        private HttpRequestMessage CreateHttpRequestMessage(Uri requestUri, BaseWebEPSRequest webRequest)
        {
            // SerializeObject uses the runtime type, so the fields of the derived request type are
            // written even though the parameter is typed as the base class.
            string requestBody = JsonConvert.SerializeObject(webRequest);

            var requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri);

            // add additional headers:
            requestMessage.Headers.Date = DateTime.UtcNow; // note for security reasons the UTC time
            // In WebEPSConfig this value is recomputed on each read from the machine's current UTC
            // offset, for example "-07:00".
            requestMessage.Headers.Add("X-Local-Time-Offset", _webEPSConfigurationProvider.WebEpsLocalTimeOffset);
            requestMessage.Headers.Add("X-CompanyNumber", _webEPSConfigurationProvider.WebEpsCompanyNumber.ToString());

            // The store header is optional and a null store number omits it, while the company
            // number header is always added.
            if (_webEPSConfigurationProvider.WebEpsStoreNumber != null)
            {
                requestMessage.Headers.Add("X-StoreNumber", _webEPSConfigurationProvider.WebEpsStoreNumber.ToString());
            }

            // note:  for web requests we always use the api client default timeout
            requestMessage.Headers.Add("X-TimeoutInSeconds", _apiConfiguration.DefaultTimeout.TotalSeconds.ToString());
            // A fresh id is made for every message, in the "N" format of 32 hex digits with no
            // hyphens.
            requestMessage.Headers.Add("X-ReferenceId", Guid.NewGuid().ToString("N"));
            // Strips every hyphen from the client id, so "a-b-c" becomes "abc".
            requestMessage.Headers.Add("X-InstanceId", _uniqueClientIdProvider.GetClientUniqueId().Replace("-", string.Empty));

            requestMessage.Content = new StringContent(requestBody, Encoding.UTF8, "application/json");
            // StringContent sets the content type with a charset=utf-8 parameter; this line
            // replaces it with a bare application/json, while the body bytes stay UTF-8.
            requestMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            return requestMessage;
        }

        /// <summary>
        /// Each overload only narrows its argument to the base type; a null argument passes through
        /// and is serialized as the JSON literal null.
        /// </summary>
        public HttpRequestMessage CreateHttpRequestMessage(Uri requestUri, InitializeMobileSessionRequest initializeMobileSessionRequest)
        {
            return CreateHttpRequestMessage(requestUri, initializeMobileSessionRequest as BaseWebEPSRequest);
        }

        public HttpRequestMessage CreateHttpRequestMessage(Uri requestUri, InitializeSessionKeyRequest initializeSessionKeyRequest)
        {
            return CreateHttpRequestMessage(requestUri, initializeSessionKeyRequest as BaseWebEPSRequest);
        }

        public HttpRequestMessage CreateHttpRequestMessage(Uri requestUri, RegisterMobileApplicationRequest registerMobileDeviceRequest)
        {
            return CreateHttpRequestMessage(requestUri, registerMobileDeviceRequest as BaseWebEPSRequest);
        }

        public HttpRequestMessage CreateHttpRequestMessage(Uri requesUri, GetTokensForAccountNumberRequest getTokensForAccountNumberRequest)
        {
            return CreateHttpRequestMessage(requesUri, getTokensForAccountNumberRequest as BaseWebEPSRequest);
        }

        public HttpRequestMessage CreateHttpRequestMessage(Uri requestUri, ValidateAccountByNumberRequest validateAccountByNumberRequest)
        {
            return CreateHttpRequestMessage(requestUri, validateAccountByNumberRequest as BaseWebEPSRequest);
        }

        public HttpRequestMessage CreateHttpRequestMessage(Uri requestUri, GetValidateEncryptedAccountRequest validateEncryptedAccountRequest)
        {
            return CreateHttpRequestMessage(requestUri, validateEncryptedAccountRequest as BaseWebEPSRequest);
        }

        public HttpRequestMessage CreateHttpRequestMessage(Uri requestUri, GetTokensForAuthenticatedPaymentDataRequest getTokensForAuthenticatedPaymentDataRequest)
        {
            return CreateHttpRequestMessage(requestUri, getTokensForAuthenticatedPaymentDataRequest as BaseWebEPSRequest);
        }

        #endregion
    }
}
