/*
 * Describes one delivery option tile for a product: availability, selection, sort order, texts,
 * icon, zip code, and an optional delivery date and detail.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Shop;
using System;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class ProductDeliveryMethod
    {
        /// <summary>
        /// StringEnumConverter makes Id serialize and parse as the enum member name rather than its
        /// number.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DeliveryMethodType Id { get; set; }
        public int SortOrder { get; set; }
        public string TileText { get; set; }
        public bool IsAvailable { get; set; }
        public bool IsSelected { get; set; }
        public string TileExpectedDeliveryWindow { get; set; }
        public string DeliveryZipCode { get; set; }
        public string IconUrl { get; set; }
        public ProductDeliveryMethodDetail Detail { get; set; }
        public string AccessibilityText { get; set; }
        public DateTime? DeliveryDate { get; set; }
    }
}
