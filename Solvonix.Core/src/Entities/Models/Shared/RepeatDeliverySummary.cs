using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Shared
{
    /// <summary>
    /// A repeat delivery in short: next ship date, frequency and the images of its products.
    /// </summary>
    public class RepeatDeliverySummary
    {
        public string RepeatDeliveryOrderId { get; set; }

        public string NextRepeatDeliveryShipDate { get; set; }

        public string RepeatDeliveryFrequency { get; set; }

        public List<string> ProductAssetList { get; set; }
    }
}
