/*
 * Declares async calls for email lookup, registration, credential updates, password reset, token
 * refresh and the logged-in token type.
 */
using Solvonix.DataObjects;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IAccessManagementService
    {
        Task<bool> EmailExists(string email);
        Task<bool> LookupEmailAsync(string email);
        /// <summary>
        /// validationOverride has no default, and the call yields an Address.
        /// </summary>
        Task<Address> PostRegistationRequestAsync(UserRegistrationRequest request, bool validationOverride);
        Task<bool> UpdatePasswordAsync(string newPassword);
        Task<bool> UpdateEmailAsync(string newEmail);
        Task PasswordResetAsync(string email);
        Task RefreshTokensAsync();
        Task<AuthTokenType> LoggedInUserTokenType();
    }
}
