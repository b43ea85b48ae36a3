/*
 * Passes account-access requests to the access management client inside the injected Solvonix
 * client. These requests are email lookup, password reset, registration, token refresh, email and
 * password changes, and reading the signed-in token type. Each method makes one call to that
 * client. EmailExists is the only method that adds a step: it goes through LookupEmailAsync.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class AccessManagementService : IAccessManagementService
    {
        private IMvxMessenger _messenger;
        private Solvonix.SAL.ISolvonixClient _client;
        private ILogger _logger;

        /// <summary>
        /// The three dependencies are stored without null checks. A null client only shows up as a
        /// NullReferenceException when a method first reaches through it.
        /// </summary>
        public AccessManagementService(IMvxMessenger messenger, Solvonix.SAL.ISolvonixClient client, ILogger logger)
        {
            _client = client;
            _messenger = messenger;
            _logger = logger;
        }

        /// <summary>
        /// The lookup returns true when the email is already registered.
        /// </summary>
        public async Task<bool> EmailExists(string email)
        {
            // Awaits the same lookup as LookupEmailAsync, so both give the same answer for the
            // same email.
            return await LookupEmailAsync(email);
        }

        /// <summary>
        /// Unlike EmailExists, this and the other methods return the client's task without awaiting
        /// it. The caller sees its completion and any fault when it awaits.
        /// </summary>
        public Task<bool> LookupEmailAsync(string email)
        {
            return _client.AccessManagementClient.LookupEmailAsync(email);
        }

        public Task PasswordResetAsync(string email)
        {
            return _client.AccessManagementClient.PasswordResetAsync(email);
        }

        /// <summary>
        /// validationOverride is passed through unchanged. The returned Address is whatever the
        /// client's task yields.
        /// </summary>
        public Task<Address> PostRegistationRequestAsync(UserRegistrationRequest request, bool validationOverride)
        {
            return _client.AccessManagementClient.PostRegistationRequestAsync(request, validationOverride);
        }

        public Task RefreshTokensAsync()
        {
            return _client.AccessManagementClient.RefreshTokensAsync();
        }

        public Task<bool> UpdateEmailAsync(string newEmail)
        {
            return _client.AccessManagementClient.UpdateEmailAsync(newEmail);
        }

        public Task<bool> UpdatePasswordAsync(string newPassword)
        {
            return _client.AccessManagementClient.UpdatePasswordAsync(newPassword);
        }

        /// <summary>
        /// Reports the token type of the current session as the client sees it.
        /// AccountService.LoginAsync picks its sign-in path from values of this same enum.
        /// </summary>
        public Task<AuthTokenType> LoggedInUserTokenType()
        {
            return _client.AccessManagementClient.LoggedInUserTokenType();
        }
    }
}
