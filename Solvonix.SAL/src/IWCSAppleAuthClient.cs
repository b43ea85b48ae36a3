/*
 * Declares Apple sign-in calls for checking a user, signing on, connecting accounts and creating
 * an account, each asynchronous with its own request and response types.
 */
using Solvonix.DataObjects;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IWCSAppleAuthClient
    {
        /// <summary>
        /// Returns the sign-on request synchronously as an HttpRequestMessage, built from the same
        /// request type that AppleSignOnAsync takes.
        /// </summary>
        HttpRequestMessage GenerateAppleSignOnMessage(SignInWithAppleSignInRequest request);
        Task<SignInWithAppleCheckUserResponse> CheckAppleUserAsync(SignInWithAppleCheckUserRequest request);
        Task<SignInWithAppleSignInResponse> AppleSignOnAsync(SignInWithAppleSignInRequest request);

        Task<SignInWithAppleSignInResponse> AppleConnectAccountAsync(SignInWithAppleConnectAccountsRequest request);

        Task<SignInWithAppleCreateAccountResponse> AppleCreateAccountAsync(SignInWithAppleCreateAccountRequest request);
    }
}
