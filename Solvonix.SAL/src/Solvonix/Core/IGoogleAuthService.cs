/*
 * Declares Google sign-in, sign-out and last-signed-in-user lookup, plus a platform check.
 */
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IGoogleAuthService
    {
        bool IsFromIOS();

        Task<GoogleAccountInfo> SignInAsync();

        Task SignOutAsync();

        Task<GoogleAccountInfo> GetLastSignedInUser();
    }
}
