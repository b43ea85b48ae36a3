/*
 * Pairs a repeat delivery with an async callback that receives the chosen cadence as a display
 * model.
 */
using System;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Models.RepeatDelivery;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// RepeatDeliveryCadenceTransferData.
    /// </summary>
    public class RepeatDeliveryCadenceTransferData
    {
        /// <summary>
        /// Gets or sets the RepeatDelivery.
        /// </summary>
        public RepeatDelivery RepeatDelivery { get; set; }

        /// <summary>
        /// Returns a Task, so the receiver can await the caller's handling of the chosen cadence.
        /// </summary>
        public Func<RepeatDeliveryCadenceDisplayModel, System.Threading.Tasks.Task> RepeatDeliveryCadenceReturnFunc { get; set; }
    }
}
