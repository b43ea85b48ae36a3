/*
 * Payment calls for validating encrypted card data and tokenizing Apple Pay data, with async and
 * URL-taking initializers.
 */
using System;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Service responsible for calls that relate to payment methods
    /// </summary>
    public interface IPaymentService
    {
        /// <summary>
        /// Obsolete with error set to true, so any call to it fails to compile.
        /// </summary>
        [Obsolete("Use GetValidateEncrytedAccountForCardNumberAsync instead.", true)]
        Task<TokenModel> GetTokenForCardNumberAsync(string cardNumber, DateTime expirationDate);

        Task<ValidateEncryptedAccountResponse> GetValidateEncrytedAccountForCardNumberAsync(string cardNumber, string cvvCode, DateTime expirationDate, CustomerAccount customerAccount);

        Task<GetTokensForAuthenticatedPaymentDataResponse> GetTokensForAuthenticatedPaymentDataAsync(string applePayBlob);

        /// <summary>
        /// InitializeAsync takes no arguments, while Initialize receives the URL directly and runs
        /// synchronously.
        /// </summary>
        Task InitializeAsync();

        void Initialize(string url);
    }
}
