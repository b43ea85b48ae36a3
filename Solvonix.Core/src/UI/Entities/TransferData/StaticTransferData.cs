using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.UI.Entities.Models;

namespace Solvonix.Core.UI.Entities.TransferData
{
    using StaticDataSelectionType = Solvonix.Core.Entities.Enums.Shared.StaticDataSelectionType;
    /// <summary>
    /// StaticTransferData.
    /// </summary>
    public class StaticTransferData
    {
        /// <summary>
        /// Gets or sets the Data.
        /// </summary>
        public List<StaticDataObject> Data { get; set; }

        /// <summary>
        /// Gets or sets the SelectedStaticDataId.
        /// </summary>
        public string SelectedStaticDataId { get; set; }

        /// <summary>
        /// Gets or sets the ReturnFunc.
        /// </summary>
        public Func<StaticDataSingleSelectDisplayModel, Task> StaticDataReturnFunc
        { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public StaticDataSelectionType Type { get; set; }

        /// <summary>
        /// Gets or sets the AdditionalTransferData.
        /// </summary>
        public AdditionalStaticTransferData AdditionalTransferData { get; set; }
    }
}
