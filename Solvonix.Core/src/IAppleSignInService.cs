/*
 * Runs Sign in with Apple asynchronously, returning an AppleSignInInfo.
 */
using Solvonix.DataObjects;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IAppleSignInService
    {
        Task<AppleSignInInfo> SignInWithAppleAsync();
    }
}
