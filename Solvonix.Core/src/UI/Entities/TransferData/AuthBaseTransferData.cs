using Solvonix.Core.Entities.Enums.Auth;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// AuthBaseTransferData.
    /// </summary>
    public class AuthBaseTransferData : LoginPageTransferData
    {
        /// <summary>
        /// Gets the first name of the user.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets the last name of the user.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets the email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets the token.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Gets the account type.
        /// </summary>
        public AuthTokenType AccountType { get; set; }

        /// <summary>
        /// Indicates whether the ResultEvent should be raised.
        /// </summary>
        public bool ShouldRaiseResultEvent { get; set; }
    }
}
