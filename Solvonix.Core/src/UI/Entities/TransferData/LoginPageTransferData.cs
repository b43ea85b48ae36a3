using Solvonix.Core.Entities.Enums.Auth;
using Solvonix.Core.UI.Entities.Enums;

namespace Solvonix.Core.UI.Entities.TransferData
{
    using LoginSource = Solvonix.Core.UI.Entities.Enums.LoginSource;
    /// <summary>
    /// LoginPageTransferData.
    /// </summary>
    public class LoginPageTransferData
    {
        /// <summary>
        /// Gets where the login started (ex: deeplink or no).
        /// </summary>
        public LoginSource StartOfLoginFlow { get; set; }

        /// <summary>
        /// Gets the type of login flow including standard auth0 flow and the team environment.
        /// </summary>
        public Auth0LoginType Auth0LoginType { get; set; }
    }
}
