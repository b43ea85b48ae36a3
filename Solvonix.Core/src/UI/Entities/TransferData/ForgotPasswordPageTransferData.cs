using Solvonix.Core.UI.Entities.Enums;

namespace Solvonix.Core.UI.Entities.TransferData
{
    using LoginSource = Solvonix.Core.UI.Entities.Enums.LoginSource;
    /// <summary>
    /// ForgotPasswordPageTransferData.
    /// </summary>
    public class ForgotPasswordPageTransferData
    {
        /// <summary>
        /// Gets the email address.
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets StartOfLoginFlow.
        /// </summary>
        public LoginSource StartOfLoginFlow { get; set; }
    }
}
