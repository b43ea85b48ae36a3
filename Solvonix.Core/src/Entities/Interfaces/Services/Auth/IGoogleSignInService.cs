using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Auth.Google;

namespace Solvonix.Core.Entities.Interfaces.Services.Auth
{
    using GoogleAccountInfo = Solvonix.Core.Entities.Models.Auth.Google.GoogleAccountInfo;
    /// <summary>
    /// Google sign-in. The token in GoogleAccountInfo is what CheckGoogleUserAsync and
    /// SignInWithGoogleAsync expect.
    /// </summary>
    public interface IGoogleSignInService
    {
        /// <summary>
        /// Signs into Google, and on successful sign in, User details and
        /// the OAuth token from Google is returned in
        /// <see cref="GoogleAccountInfo"/> 
        /// </summary>
        /// <returns>User details and OAuth token from Google as result of request</returns>
        Task<GoogleAccountInfo> SignInAsync();

        /// <summary>
        /// Signs out of Google
        /// </summary>
        Task SignOutAsync();

        /// <summary>
        /// Gets the last successfully signed in user's account information.
        /// Null values are returned if a user has never successfully signed in.
        /// </summary>
        Task<GoogleAccountInfo> GetLastSignedInUserAsync();
    }
}
