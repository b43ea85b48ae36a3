/*
 * Declares the steps of Apple sign-in: checking an Apple user to pick an action, signing in,
 * connecting an account, saving and reading sign-in info, and getting or setting the current user
 * id.
 */
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IAppleSignInCoordinatorService
    {
        Task<DataObjects.SignInWithAppleActionType> CheckAppleUserAsync(DataObjects.AppleSignInInfo appleSignInInfo);

        Task SignInWithAppleAsync(string email, string token, bool tryMergeCart = false);

        Task<string> ConnectAccountAsync(string email, string value);

        Task<DataObjects.AppleSignInInfo> GetAppleSignInInfoAsync(string userId = null);

        Task SaveAppleSignInInfoAsync(DataObjects.AppleSignInInfo info);

        Task<string> GetCurrentUserId();

        Task SetCurrentUserId(string userId);
    }
}
