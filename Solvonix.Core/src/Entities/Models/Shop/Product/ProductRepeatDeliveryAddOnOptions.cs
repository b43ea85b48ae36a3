using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shared;
using ProductOption = Solvonix.DataObjects.ProductOption;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    /// <summary>
    /// Whether a product can be added to the shopper's repeat deliveries: its name, image and
    /// price, the add-on choices (one time or recurring) and the repeat deliveries it can join.
    /// </summary>
    public class ProductRepeatDeliveryAddOnOptions
    {
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public Price Price { get; set; }
        public ProductOption RepeatDeliveryAddOnOptions { get; set; }
        public List<RepeatDeliverySummary> RepeatDeliveries { get; set; }
    }
}
