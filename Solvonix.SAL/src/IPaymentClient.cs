/*
 * Declares the asynchronous payment calls, each returning its own response type; most take a
 * client private key, and the card calls also take EncryptionInfo values and an expiration date.
 * The base URI can be set directly from a string, or through a parameterless overload that returns
 * a Task.
 */
using Solvonix.DataObjects;
using System;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IPaymentClient
    {
        void SetBaseUri(string url);
        Task SetBaseUri();
        Task<InitializeMobileSessionResponse> InitializeMobileSession(string clientPrivateKey);
        Task<InitializeSessionKeyResponse> InitializeSessionKey(string clientPrivateKey, string clientPublicKey, string clientPublicKeyFormat);
        Task<RegisterMobileApplicationResponse> RegisterMobileApplication(string clientPublicKeyFormat, string clientPublicKey);
        Task<GetTokensForAccountNumberResponse> GetTokensForAccountNumber(string clientPrivateKey, EncryptionInfo encryptionInfo, DateTime expirationDate);
        /// <summary>
        /// Takes a second EncryptionInfo for the card verification value alongside the account one,
        /// plus a six-digit account prefix and the account number length.
        /// </summary>
        Task<ValidateEncryptedAccountResponse> GetValidateEncryptedAccount(string clientPrivateKey, EncryptionInfo encryptionInfo, EncryptionInfo cvvEncInfo, DateTime expirationDate, CustomerAccount customerAccount, string accountSixDigitsNumberPrefix, int accountNumberLength);
        Task<GetTokensForAuthenticatedPaymentDataResponse> GetTokensForAuthenticatedPaymentData(string clientPrivateKey, string applePayBlob);
    }
}
