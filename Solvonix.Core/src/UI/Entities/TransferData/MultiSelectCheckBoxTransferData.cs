using System.Collections.Generic;
using Solvonix.Core.UI.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// MultiSelectCheckBoxTransferData.
    /// </summary>
    public class MultiSelectCheckBoxTransferData
    {
        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is a Modal.
        /// </summary>
        public bool IsModal { get; set; }

        /// <summary>
        /// Gets or sets whether it has the other option.
        /// </summary>
        public bool HasOtherOption { get; set; }

        /// <summary>
        /// Gets or sets the other option value.
        /// </summary>
        public string OtherValue { get; set; }

        /// <summary>
        /// Gets or sets the CheckBoxes.
        /// </summary>
        public List<CheckBoxModel> CheckBoxes { get; set; }
    }
}
