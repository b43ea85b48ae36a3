/*
 * Declares an OpenID Connect client contract, built on IdentityModel.OidcClient result types, for
 * interactive login or signup, logout, refresh-token exchange and account linking, plus a flag for
 * a login in progress.
 */
using System.Threading.Tasks;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;

namespace Solvonix.Core.Entities.Interfaces.Services.Auth
{
    using LoginResult = IdentityModel.OidcClient.LoginResult;
    public interface IAuth0Service
    {
        Task<LoginResult> LoginAsync(bool isSignup = false);
        Task<bool> LogoutAsync();
        Task<RefreshTokenResult> RefreshTokenAsync(string refreshToken);
        Task<LoginResult> PerformAccountLinkingAsync(string encryptedEmail, string provider);
        bool IsAuthenticating { get; }
    }
}
