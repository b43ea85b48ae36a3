/*
 * Holds a repeat delivery summary and whether the item recurs, both set once through the
 * constructor because the setters are private.
 */
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// RDAddonConfirmationTransferData.
    /// </summary>
    public class RDAddonConfirmationTransferData
    {
        /// <summary>
        /// RDAddonConfirmationTransferData.
        /// </summary>
        public RDAddonConfirmationTransferData(RepeatDeliverySummary repeatDelivery, bool isRecurringRdItem)
        {
            RepeatDelivery = repeatDelivery;
            IsRecurringRdItem = isRecurringRdItem;
        }

        /// <summary>
        /// Only the constructor assigns these, so they keep the values passed in, including null.
        /// </summary>
        public RepeatDeliverySummary RepeatDelivery { get; private set; }
        public bool IsRecurringRdItem { get; private set; }
    }
}
