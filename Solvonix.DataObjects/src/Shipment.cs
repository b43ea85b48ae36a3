using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// A group of cart products sent by one shipping method.
    /// </summary>
    public class Shipment
    {
        public string Id { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string Title { get; set; }

        /// <summary>
        /// ShippingMethod.Id decides the same-day and shippable flags below; a null method counts
        /// as shippable and not same-day.
        /// </summary>
        public ShippingMethod ShippingMethod { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public List<InCartProduct> Products { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string DeliveryImageUrl { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DeliveryMapData DeliveryMapPins { get; set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonIgnore] public bool IsSameDayDelivery => ShippingMethod?.Id == "SAMEDAY_DELIVERY";

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonIgnore]
        public bool IsShippable => ShippingMethod?.Id != "PickupInStore" &&
                                   ShippingMethod?.Id != "SAMEDAY_DELIVERY" && ShippingMethod?.Id != "DONATION";

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonIgnore] public DateTime? DeliveryDate => Products?.FirstOrDefault()?.DeliveryDate;
        /// <summary>
        /// Delivery and cut-off dates come only from the first product; an empty or null list gives
        /// null.
        /// </summary>
        [JsonIgnore] public DateTime? CutOffDate => Products?.FirstOrDefault()?.CutOffDate;

        // ReSharper disable once ArrangeModifiersOrder
        public override bool Equals(object obj)
        {
            // Two shipments are equal when their ids match and their product sequences match in
            // order, or both lists are null.
            if (obj == null)
                return false;
                
            // Objects that are not a Shipment never compare equal.
            var shipment = obj as Shipment;
            if (shipment != null)
                return Equals(shipment.Id, Id) && (Products == null && shipment.Products == null ||
                                                   shipment.Products != null &&
                                                   Products?.SequenceEqual(shipment.Products) == true);
            return false;
        }

        /// <summary>
        /// Combines the Id hash with the product count, so equal shipments always hash the same;
        /// a null Id or Products is allowed.
        /// </summary>
        public override int GetHashCode()
        {
            return (Id?.GetHashCode() ?? 0) ^ (Products?.Count ?? 0);
        }

        /// <summary>
        /// Map coordinates for the delivery destination and the delivery person, as decimal arrays.
        /// </summary>
        public class DeliveryMapData
        {
            // ReSharper disable once UnusedAutoPropertyAccessor.Global
            public decimal[] Destination { get; set; }

            // ReSharper disable once UnusedAutoPropertyAccessor.Global
            public decimal[] DeliveryPerson { get; set; }
        }
    }
}
