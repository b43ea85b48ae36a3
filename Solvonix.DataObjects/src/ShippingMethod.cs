using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// A shipping option with its price, selection state, estimates and tracking details.
    /// </summary>
    public class ShippingMethod
    {
        public string Id { get; set; }
        public bool Selected { get; set; }
        public string Text { get; set; }
        public decimal Price { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool IsDefault { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<ProductShippingDetail> ProductShippingDetails { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string EstimatedShipDate { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string TrackingNumber { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string TrackingUrl { get; set; }
    }
}
