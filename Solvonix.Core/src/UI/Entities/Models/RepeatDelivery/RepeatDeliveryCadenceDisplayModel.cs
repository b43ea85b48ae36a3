using System;

namespace Solvonix.Core.UI.Entities.Models.RepeatDelivery
{
    /// <summary>
    /// The cadence chosen for a repeat delivery: a new cadence id, or a new shipping date when
    /// IsShippingDateChanged.
    /// </summary>
    public class RepeatDeliveryCadenceDisplayModel
    {
        public string CadenceId { get; set; }

        public DateTime CadenceDateTime { get; set; }

        public bool IsShippingDateChanged { get; set; }
    }
}
