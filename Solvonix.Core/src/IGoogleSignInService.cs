/*
 * Google sign-in contract: check a token to get a GoogleActionType, sign on, or connect or create
 * an account. Each call takes an iOS flag or account fields.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IGoogleSignInService
    {
        Task<GoogleActionType> CheckGoogleUserAsync(string token, bool iOS);
        Task GoogleSignOn(string email, string token, bool iOS, bool tryMergeCart = false);
        Task<string> ConnectAccount(string login, string password);
        /// <summary>
        /// ConnectAccount and CreateAccount both return a string.
        /// </summary>
        Task<string> CreateAccount(string firstName, string lastName, string email, string phone, string pals, bool emailPreference);
    }
}
