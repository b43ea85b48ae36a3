using System;
using System.Threading.Tasks;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// BarcodeScannerTransferData.
    /// </summary>
    public class BarcodeScannerTransferData
    {
        /// <summary>
        /// Whether to hide the button that toggles barcode image vs barcode number.
        /// </summary>
        public bool HideTypeAndHelpButtons { get; set; }

        /// <summary>
        /// Gets or sets the function called with the scanned value when the scan completes.
        /// </summary>
        public Func<string, Task> ScanCompleteFunc { get; set; }
    }
}
