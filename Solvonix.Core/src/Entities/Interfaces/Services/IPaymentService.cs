using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Payment;
using Xamarin.Essentials;
using ValidateEncryptedAccountResponse = Solvonix.DataObjects.ValidateEncryptedAccountResponse;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Service interface used for calling payment and validate api.
    /// </summary>
    public interface IPaymentService
    {
        /// <summary>
        /// Validates the account via card info and gets payment tokens.
        /// </summary>
        Task<ValidateEncryptedAccountResponse> GetValidateEncryptedAccountForCardNumberAsync(string cardNumber, string cvvCode, DateTime expirationDate, CustomerAccount customerAccount);

        /// <summary>
        /// Gets the apple pay payment tokens.
        /// </summary>
        Task<GetTokensForAuthenticatedPaymentDataResponse> GetTokensForAuthenticatedPaymentDataAsync(string applePayBlob);
        
        /// <summary>
        /// Records payment errors on the backend.
        /// </summary>
        Task PostPaymentError(object errorInfo);
    }
}
