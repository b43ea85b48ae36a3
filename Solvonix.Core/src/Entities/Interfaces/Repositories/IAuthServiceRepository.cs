/*
 * Declares the authentication contract: cached session lookup, token refresh, and credential login
 * with a captcha token and token type. It also covers Apple and Google account info, logout,
 * password updates, and Auth0 login and password update. The LoginResult alias pins that name to
 * IdentityModel.OidcClient's type, which LoginWithAuth0Async accepts.
 */
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using Solvonix.Core.Entities.Enums.Auth;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Auth.Apple;
using Solvonix.Core.Entities.Models.Auth.Google;

namespace Solvonix.Core.Entities.Interfaces.Repositories
{
    using GoogleAccountInfo = Solvonix.Core.Entities.Models.Auth.Google.GoogleAccountInfo;
    using LoginResult = IdentityModel.OidcClient.LoginResult;
    public interface IAuthServiceRepository
    {
        Task<UserSession> GetCachedUserSessionAsync();
        Task<UserSession> RefreshTokenAsync();
        Task LoginAsync(string username, string password, string captchaToken, AuthTokenType loginType);
        /// <summary>
        /// Both account-info getters and LogoutAsync take a single optional bool that is false when
        /// omitted.
        /// </summary>
        Task<AppleAccountInfo> GetAppleAccountInfoAsync(bool isRefreshToken = false);
        Task<GoogleAccountInfo> GetGoogleAccountInfoAsync(bool isRefreshToken = false);
        Task LogoutAsync(bool isAutoLogout = false);
        Task<bool> UpdatePasswordAsync(string newPassword);
        Task<bool> LoginWithAuth0Async(LoginResult result);
        Task UpdateAuth0PasswordAsync();
    }
}
