/*
 * Declares overloads that each build an HttpRequestMessage for a target URL from one payment
 * request type. Overload resolution picks the builder from the static type of the request
 * argument, so a caller holding the request as a base type or object reaches no overload.
 */
using System;
using System.Net.Http.Headers;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface IWebEpsRequestFactory
    {
        /// <summary>
        /// All seven overloads share the name and the Uri first parameter, so passing a bare null
        /// literal as the request is an ambiguous call; it must be typed or cast.
        /// </summary>
        System.Net.Http.HttpRequestMessage CreateHttpRequestMessage(Uri requestUrl, InitializeMobileSessionRequest initializeMobileSessionRequest);

        System.Net.Http.HttpRequestMessage CreateHttpRequestMessage(Uri requestUrl, InitializeSessionKeyRequest initializeMobileSessionRequest);

        System.Net.Http.HttpRequestMessage CreateHttpRequestMessage(Uri requestUrl, GetTokensForAccountNumberRequest initializeMobileSessionRequest);

        System.Net.Http.HttpRequestMessage CreateHttpRequestMessage(Uri requestUrl, ValidateAccountByNumberRequest initializeMobileSessionRequest);

        System.Net.Http.HttpRequestMessage CreateHttpRequestMessage(Uri requestUrl, RegisterMobileApplicationRequest registerMobileApplicationRequest);

        System.Net.Http.HttpRequestMessage CreateHttpRequestMessage(Uri requestUrl, GetValidateEncryptedAccountRequest validateEncryptedAccountRequest);

        System.Net.Http.HttpRequestMessage CreateHttpRequestMessage(Uri requestUrl, GetTokensForAuthenticatedPaymentDataRequest getTokensForAuthenticatedPaymentDataRequest);
    }
}
