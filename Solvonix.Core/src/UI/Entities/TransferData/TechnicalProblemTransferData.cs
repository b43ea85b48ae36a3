using Solvonix.Core.Entities.Enums.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// TechnicalProblemTransferData.
    /// </summary>
    public class TechnicalProblemTransferData
    {
        /// <summary>
        /// Gets or sets the ErrorTitle.
        /// </summary>
        public string ErrorTitle { get; set; }

        /// <summary>
        /// Gets or sets the ErrorMessage.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets whether its starup or not.
        /// </summary>
        public bool IsFromSplashScreen { get; set; }

        /// <summary>
        /// Gets Maintenance Status
        /// </summary>
        public AppMaintenanceStatus Status { get; set; }
    }
}
