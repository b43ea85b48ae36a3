using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Auth.Apple;

namespace Solvonix.Core.Entities.Interfaces.Services.Auth
{
    /// <summary>
    /// Native Apple sign-in. The returned account info is passed to
    /// IAuthService.CheckAppleUserAsync.
    /// </summary>
    public interface IAppleSignInService
    {
        /// <summary>
        /// Performs the sign in operation leveraging the iOS native SDK invoked from Xamarin.
        /// </summary>
        /// <returns>Apple credentials for use with Solvonix API</returns>
        Task<AppleAccountInfo> SignInWithAppleAsync();
    }
}
