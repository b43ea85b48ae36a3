/*
 * Declares the asynchronous account operations of the AccessManagement service client, on top of
 * IWCTokenClient: checking login state and refreshing tokens, logging in with a password or
 * partner credentials, registering, looking up an email, and changing or resetting a password or
 * email.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    /// <summary>
    /// Defines the REST methods provided by the AccessManagement service.
    /// </summary>
    public interface IAccessManagementClient : IWCTokenClient
    {
        Task<bool> CheckUserLoggedInAsync(bool autoTokenRefresh = false, Action<string> completionHandler = null);

        Task LoginAsync(string username, string password, bool tryMergeCart = false);

        Task<bool> LookupEmailAsync(string email);

        Task<Address> PostRegistationRequestAsync(UserRegistrationRequest request, bool validationOverride);

        Task<bool> UpdatePasswordAsync(string newPassword);

        Task<bool> UpdateEmailAsync(string newEmail);

        Task PasswordResetAsync(string email);

        Task RefreshTokensAsync();

        Task<AuthTokenType> LoggedInUserTokenType();

        Task<bool> PartnerLoginAsync(string value, string password);
    }
}
