/*
 * Declares Google sign-in calls for checking a user, signing on, connecting accounts and creating
 * an account, each asynchronous.
 */
using Solvonix.DataObjects;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IWCSGoogleAuthClient
    {
        /// <summary>
        /// Returns the sign-on HttpRequestMessage synchronously, built from the same request type
        /// that GoogleSignOnAsync takes.
        /// </summary>
        HttpRequestMessage GenerateGoogleSignOnMessage(GoogleSignOnRequest request);
        Task<GoogleCheckUserResponse> CheckGoogleUserAsync(GoogleCheckUserRequest request);
        Task<GoogleSignOnResponse> GoogleSignOnAsync(GoogleSignOnRequest request);

        Task<GoogleSignOnResponse> GoogleConnectAccountAsync(GoogleConnectAccountRequest request);

        Task<GoogleCreateAccountResponse> GoogleCreateAccountAsync(GoogleCreateAccountRequest request); 
    }
}
