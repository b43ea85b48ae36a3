/*
 * Declares the app's sign-in contract: guest and password token refresh, username and password
 * login that also carries a captcha token, exchange of an external access token, Apple and Google
 * sign-in and user checks, password reset and update, and partner login. Most login calls return a
 * UserSession, and several take an optional tryMergeCart flag that is false unless the caller sets
 * it.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Auth.Apple;
using Solvonix.Core.Entities.Models.Auth.Google;

namespace Solvonix.Core.Entities.Interfaces.Services.Auth
{
    public interface IAuthService
    {
        Task<UserSession> RefreshGuestTokenAsync();
        Task<UserSession> RefreshPasswordTokenAsync(
            string hash,
            string userName,
            string password);
        Task<UserSession> LoginAsync(
            string username,
            string password,
            string captchaToken,
            bool tryMergeCart = false);
        /// <summary>
        /// auth0userId defaults to an empty string rather than null, so an implementation gets a
        /// non-null value when the caller leaves it out.
        /// </summary>
        Task<UserSession> ExchangeAuth0TokenAsync(string accessToken, string username, bool tryMergeCart = false, bool isManualLogin = false, string auth0userId = "");
        Task<SocialSignInResponse> SignInWithAppleAsync(string email, string token, bool tryMergeCart = false);
        Task<SocialSignInResponse> SignInWithGoogleAsync(string email, string token, bool tryMergeCart = false);
        Task<AppleCheckUserResponse> CheckAppleUserAsync(AppleAccountInfo appleInfo);
        Task<GoogleCheckUserResponse> CheckGoogleUserAsync(string token);
        Task<bool> PasswordResetAsync(string email);
        Task PartnerLoginAsync(string partnerId, string password);
        Task<bool> UpdatePasswordAsync(string newPassword);
        Task UpdateAuth0PasswordAsync(string username);
        /// <summary>
        /// Unlike the login methods above, this returns an Auth0Response instead of a UserSession.
        /// </summary>
        Task<Auth0Response> GetTokenUsingResourceOwnerPasswordFlowAsync(string username, string password);
    }
}
